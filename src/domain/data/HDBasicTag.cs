/*
 * Holds the full property set of one tag and converts it field by field to and from the native
 * TagProp record. transToTagProp fills a new TagProp from this tag. getBasicTagFromAllProps does
 * the reverse and builds a fresh tag from a TagProp. Name, description, id, type and tag class go
 * through getName, getDesc, getId, getType, getTagClass and their setters inherited from HDTag;
 * every other property is a private field here with a plain getter and setter. The two flags cross
 * as bytes: true is sent as 1, and any nonzero byte reads back as true.
 */
using com.pribeto.hdsdk.core;
using com.pribeto.hdsdk.adapter;
using com.pribeto.hdsdk.exception;
using System;
namespace com.pribeto.hdsdk.domain.data {
    public class HDBasicTag : HDTag{
		
		/// <summary>
		/// Sent as TagProp.bArchiving = 1 when true and 0 when false; a byte of 2 read back becomes
		/// true and is sent out again as 1.
		/// </summary>
		private bool archiving;

		private bool scan;

		/// <summary>
		/// Kept signed although TagProp.nChangeDate is uint; in the default unchecked context
		/// 3000000000 arrives as -1294967296 and casts back to 3000000000 unchanged.
		/// </summary>
		private int changeDate;

		private string changer;

		/// <summary>
		/// Same signed and unsigned cast as changeDate, against TagProp.nCreationDate.
		/// </summary>
		private int creationDate;

		/// <summary>
		/// Travels as TagProp.creater in both converters.
		/// </summary>
		private string creator;

		private int excMaxTime;

		private float excDev;

		private float compDev;

		private int compMaxTime;

		private byte compType;

		private byte recAccess;

		/// <summary>
		/// Paired with TagProp.recNormalGroup; the names differ, but both converters map one to the
		/// other.
		/// </summary>
		private string recOperateGroup;

		private string recOwnerGroup;

		private byte tagAccess;

		/// <summary>
		/// Paired with TagProp.tagNormalGroup in both directions.
		/// </summary>
		private string tagOperateGroup;

		private string tagOwnerGroup;

		private float span;

		private float minValue;

		private string digitalSet;

		private string engUnits;

		private string instrumentPoint;

		private byte instrumentPointType;

		private string CollectorName;

		private int CollectorID;

		private string DeviceName;

		private int DeviceID;

		private string ScanGroupName;

		private int ScanGroupID;

		/// <summary>
		/// param1 to param5 are copied one to one to nParam1 to nParam5, and no meaning is attached
		/// to them here.
		/// </summary>
		private byte param1;

		private byte param2;

		private byte param3;

		private byte param4;

		private byte param5;
        /// <summary>
        /// Sets every one of TagProp's 39 fields, so no field keeps its default value; string
        /// fields receive the tag's current references, including null.
        /// </summary>
        public TagProp  transToTagProp()
        {
            TagProp props=new TagProp();
            if(this.isArchiving())
            {
                props.bArchiving=1;
            }
            else
            {
                props.bArchiving=0;
            }

            // The cast reinterprets the bits, so a stored -1 is sent as 4294967295.
            props.nChangeDate=(uint)this.getChangeDate();
            props.changer=this.getChanger();
            props.nCollectorID=this.getCollectorID();
            props.collectorName=this.getCollectorName();
            props.fCompDev=this.getCompDev();
            props.nCompMaxTime=this.getCompMaxTime();
            props.nCompType=this.getCompType();
            props.nCreationDate=(uint)this.getCreationDate();
            props.creater=this.getCreator();
            props.description=this.getDesc();
            props.nDeviceID=this.getDeviceID();
            props.deviceName=this.getDeviceName();
            props.digitalSet=this.getDigitalSet();
            props.engUnits=this.getEngUnits();
            props.fExcDev=this.getExcDev();
            props.nExcMaxTime=this.getExcMaxTime();
            props.instrumentPoint=this.getInstrumentPoint();
            props.nInstrumentPointType=this.getInstrumentPointType();
            props.fMinValue=this.getMinValue();
            props.nParam1=this.getParam1();
            props.nParam2=this.getParam2();
            props.nParam3=this.getParam3();
            props.nParam4=this.getParam4();
            props.nParam5=this.getParam5();
            props.nRecAccess=this.getRecAccess();
            props.recNormalGroup=this.getRecOperateGroup();
            props.recOwnerGroup=this.getRecOwnerGroup();
            // Same 1 or 0 encoding as bArchiving.
            if(this.isScan())
            {
                props.bScan=1;
            }
            else
            {
                props.bScan=0;
            }
            props.nScanGroupID=this.getScanGroupID();
            props.scanGroupName=this.getScanGroupName();
            props.fSpan=this.getSpan();
            props.nTagAccess=this.getTagAccess();
            props.nTagClass=this.getTagClass();
            props.nTagID=this.getId();
            props.tagName=this.getName();
            props.tagNormalGroup=this.getTagOperateGroup();
            props.tagOwnerGroup=this.getTagOwnerGroup();
            // The type comes from getType(), while getBasicTagFromAllProps restores it through
            // setTagDataType, so the two accessors must agree for a round trip.
            props.nTagType=this.getType();

            return props;
        }

		/// <summary>
		/// Creates a tag with the parameterless constructor and calls one setter per TagProp field,
		/// reading all 39 of them; none of the setters checks its input.
		/// </summary>
		public static HDBasicTag getBasicTagFromAllProps(TagProp props) {
			HDBasicTag tag = new HDBasicTag();
			tag.setName(props.tagName);
			tag.setDesc(props.description);
			tag.setId(props.nTagID);
			tag.setTagDataType(props.nTagType);
			tag.setTagClass(props.nTagClass);
			// Only 0 maps to false; any other byte value counts as archiving.
			if(props.bArchiving==0)
            {
                tag.setArchiving(false);
            }
            else
            {
                tag.setArchiving(true);
            }
			// Unsigned dates above int.MaxValue come out negative here, as traced at the
			// changeDate field.
			tag.setChangeDate((int)props.nChangeDate);
			tag.setChanger(props.changer);
			tag.setCollectorID(props.nCollectorID);
			tag.setCollectorName(props.collectorName);
			tag.setCompDev(props.fCompDev);
			tag.setCompMaxTime(props.nCompMaxTime);
			tag.setCompType(props.nCompType);
			tag.setCreationDate((int)props.nCreationDate);
			tag.setCreator(props.creater);
			tag.setDeviceID(props.nDeviceID);
			tag.setDeviceName(props.deviceName);
			tag.setDigitalSet(props.digitalSet);
			tag.setEngUnits(props.engUnits);
			tag.setExcDev(props.fExcDev);
			tag.setExcMaxTime(props.nExcMaxTime);
			tag.setInstrumentPoint(props.instrumentPoint);
			tag.setInstrumentPointType(props.nInstrumentPointType);
			tag.setMinValue(props.fMinValue);
			tag.setParam1(props.nParam1);
			tag.setParam2(props.nParam2);
			tag.setParam3(props.nParam3);
			tag.setParam4(props.nParam4);
			tag.setParam5(props.nParam5);
			tag.setRecAccess(props.nRecAccess);
			tag.setRecOperateGroup(props.recNormalGroup);
			tag.setRecOwnerGroup(props.recOwnerGroup);
			// Same rule as the archiving flag: 0 is false, and anything else is true.
			if(props.bScan==0)
            {
                tag.setScan(false);
            }
            else
            {
                tag.setScan(true);
            }
			tag.setScanGroupID(props.nScanGroupID);
			tag.setScanGroupName(props.scanGroupName);
			tag.setSpan(props.fSpan);
			tag.setTagAccess(props.nTagAccess);
			tag.setTagOperateGroup(props.tagNormalGroup);
			tag.setTagOwnerGroup(props.tagOwnerGroup);
			return tag;
		}

		public bool isArchiving() {
			return archiving;
		}

		public void setArchiving(bool archiving) {
			this.archiving = archiving;
		}

		public int getChangeDate() {
			return changeDate;
		}

		public void setChangeDate(int changeDate) {
			this.changeDate = changeDate;
		}

		public string getChanger() {
			return changer;
		}

		/// <summary>
		/// Stores the reference as given, null included, and the converters pass it on the same
		/// way.
		/// </summary>
		public void setChanger(String changer) {
			this.changer = changer;
		}

		public int getCollectorID() {
			return CollectorID;
		}

		public void setCollectorID(int collectorID) {
			CollectorID = collectorID;
		}

		public string getCollectorName() {
			return CollectorName;
		}

		public void setCollectorName(String collectorName) {
			CollectorName = collectorName;
		}

		public float getCompDev() {
			return compDev;
		}

		public void setCompDev(float compDev) {
			this.compDev = compDev;
		}

		public int getCompMaxTime() {
			return compMaxTime;
		}

		public void setCompMaxTime(int compMaxTime) {
			this.compMaxTime = compMaxTime;
		}

		public byte getCompType() {
			return compType;
		}

		public void setCompType(byte compType) {
			this.compType = compType;
		}

		public int getCreationDate() {
			return creationDate;
		}

		public void setCreationDate(int creationDate) {
			this.creationDate = creationDate;
		}

		public string getCreator() {
			return creator;
		}

		public void setCreator(String creator) {
			this.creator = creator;
		}

		public int getDeviceID() {
			return DeviceID;
		}

		public void setDeviceID(int deviceID) {
			DeviceID = deviceID;
		}

		public string getDeviceName() {
			return DeviceName;
		}

		public void setDeviceName(String deviceName) {
			DeviceName = deviceName;
		}

		public string getDigitalSet() {
			return digitalSet;
		}

		public void setDigitalSet(String digitalSet) {
			this.digitalSet = digitalSet;
		}

		public string getEngUnits() {
			return engUnits;
		}

		public void setEngUnits(String engUnits) {
			this.engUnits = engUnits;
		}

		public float getExcDev() {
			return excDev;
		}

		public void setExcDev(float excDev) {
			this.excDev = excDev;
		}

		public int getExcMaxTime() {
			return excMaxTime;
		}

		public void setExcMaxTime(int excMaxTime) {
			this.excMaxTime = excMaxTime;
		}

		public string getInstrumentPoint() {
			return instrumentPoint;
		}

		public void setInstrumentPoint(String instrumentPoint) {
			this.instrumentPoint = instrumentPoint;
		}

		public byte getInstrumentPointType() {
			return instrumentPointType;
		}

		public void setInstrumentPointType(byte instrumentPointType) {
			this.instrumentPointType = instrumentPointType;
		}

		public float getMinValue() {
			return minValue;
		}

		public void setMinValue(float minValue) {
			this.minValue = minValue;
		}

		public byte getParam1() {
			return param1;
		}

		public void setParam1(byte param1) {
			this.param1 = param1;
		}

		public byte getParam2() {
			return param2;
		}

		public void setParam2(byte param2) {
			this.param2 = param2;
		}

		public byte getParam3() {
			return param3;
		}

		public void setParam3(byte param3) {
			this.param3 = param3;
		}

		public byte getParam4() {
			return param4;
		}

		public void setParam4(byte param4) {
			this.param4 = param4;
		}

		public byte getParam5() {
			return param5;
		}

		public void setParam5(byte param5) {
			this.param5 = param5;
		}

		public byte getRecAccess() {
			return recAccess;
		}

		public void setRecAccess(byte recAccess) {
			this.recAccess = recAccess;
		}

		public string getRecOperateGroup() {
			return recOperateGroup;
		}

		public void setRecOperateGroup(String recOperateGroup) {
			this.recOperateGroup = recOperateGroup;
		}

		public string getRecOwnerGroup() {
			return recOwnerGroup;
		}

		public void setRecOwnerGroup(String recOwnerGroup) {
			this.recOwnerGroup = recOwnerGroup;
		}

		public bool isScan() {
			return scan;
		}

		public void setScan(bool scan) {
			this.scan = scan;
		}

		public int getScanGroupID() {
			return ScanGroupID;
		}

		public void setScanGroupID(int scanGroupID) {
			ScanGroupID = scanGroupID;
		}

		public string getScanGroupName() {
			return ScanGroupName;
		}

		public void setScanGroupName(String scanGroupName) {
			ScanGroupName = scanGroupName;
		}

		public float getSpan() {
			return span;
		}

		public void setSpan(float span) {
			this.span = span;
		}

		public byte getTagAccess() {
			return tagAccess;
		}

		public void setTagAccess(byte tagAccess) {
			this.tagAccess = tagAccess;
		}

		public string getTagOperateGroup() {
			return tagOperateGroup;
		}

		public void setTagOperateGroup(String tagOperateGroup) {
			this.tagOperateGroup = tagOperateGroup;
		}

		public string getTagOwnerGroup() {
			return tagOwnerGroup;
		}

		public void setTagOwnerGroup(String tagOwnerGroup) {
			this.tagOwnerGroup = tagOwnerGroup;
		}

		/// <summary>
		/// Adds nothing to the base text, so none of this class's extra properties appear in it.
		/// </summary>
		public override string ToString() {
			return base.ToString();
		}
    }
}
