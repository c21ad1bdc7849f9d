using System.Runtime.InteropServices;

namespace com.pribeto.hdsdk.adapter
{
	/// <summary>
	/// Explicit offsets must match the native record layout: 4-byte seconds, 2-byte milliseconds
	/// and 2-byte quality, then the type byte at 8 and the buffer at 16.
	/// </summary>
	[StructLayout(LayoutKind.Explicit)]
	public struct HDStrBlobRecord 
	{
		[FieldOffset(0)]
		public int nSec;

		[FieldOffset(4)]
		public short nMsec;

		[FieldOffset(6)]
		public ushort nQuality;

		[FieldOffset(8)]
		public byte nTagType ;
		// nTagType = HISTORY_TYPE_STRING

		/*	Name:				nTagType / pBuf 
			Definition:	If string type tag, nTagType = HISTORY_TYPE_STRING, 
						and pBuf in HistoryBlobRecord points to HSTR.
        */

		[FieldOffset(16)]		
		public int pBuf;
       
		[FieldOffset(20)]		
		public ushort nLenBuf;

		[FieldOffset(22)]		
		public short undefined;
	}

	// Please notice:
	// When you call ntwrite, it is better to set data quality 
	// by nQuality, Please don't not give it to pBuf

	[StructLayout(LayoutKind.Explicit)]
	public struct HDWriteStrRecord 
	{
		[FieldOffset(0)]
		public int nSec;

		[FieldOffset(4)]
		public short nMsec;

		[FieldOffset(6)]
		public ushort nQuality;

		[FieldOffset(8)]
		public byte nTagType ;

		/*	Name:				nTagType 
			Definition:	If string type tag, it must be HISTORY_TYPE_STRING
						               
        */

		[FieldOffset(16)]		
		public int pBuf;

		/*	Name:				pBuf 
			Definition:	If string type tag, it points to string value.
						m_pszBlobValue can be setting to null if data quality
						is not EPICS_ALARM_GOOD
		*/
       
		[FieldOffset(20)]		
		public ushort nLenBuf;

		/*	Name:				nLenBuf 
			Definition:	If string type tag, it is the length of the string. 
						(It can be setting to 0 If data quality is not EPICS_ALARM_GOOD.)
		*/

		[FieldOffset(22)]		
		public short undefined;
	}

}
