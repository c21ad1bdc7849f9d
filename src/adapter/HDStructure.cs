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

	/// <summary>
	/// The native tag property record that HDBasicTag converts to and from.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct TagProp
	{
		public byte bArchiving;
		public byte bScan;
		public byte nCompType;
		public byte nInstrumentPointType;
		public byte nParam1;
		public byte nParam2;
		public byte nParam3;
		public byte nParam4;
		public byte nParam5;
		public byte nRecAccess;
		public byte nTagAccess;
		public byte nTagClass;
		public byte nTagType;
		public uint nChangeDate;
		public uint nCreationDate;
		public int nCollectorID;
		public int nCompMaxTime;
		public int nDeviceID;
		public int nExcMaxTime;
		public int nScanGroupID;
		public int nTagID;
		public float fCompDev;
		public float fExcDev;
		public float fMinValue;
		public float fSpan;
		public string changer;
		public string collectorName;
		public string creater;
		public string description;
		public string deviceName;
		public string digitalSet;
		public string engUnits;
		public string instrumentPoint;
		public string recNormalGroup;
		public string recOwnerGroup;
		public string scanGroupName;
		public string tagName;
		public string tagNormalGroup;
		public string tagOwnerGroup;
	}

}
