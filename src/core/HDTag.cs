/*
 * Abstract tag that keeps a name, description, id, class byte and data-type byte in plain fields
 * behind get and set methods. ToString prints every field except the description.
 */
using System;
namespace com.pribeto.hdsdk.core {
	public abstract class HDTag {

		private string name;

		private string desc;

		private int id;

		private byte tagClass;

		private byte tagDataType;

		public string getName() {
			return name;
		}

		public void setName(String name) {
			this.name = name;
		}

		public string getDesc() {
			return desc;
		}

		public void setDesc(String desc) {
			this.desc = desc;
		}

		public int getId() {
			return id;
		}

		public void setId(int id) {
			this.id = id;
		}

		public byte getTagClass() {
			return tagClass;
		}

		public void setTagClass(byte tagClass) {
			this.tagClass = tagClass;
		}

		public byte getType() {
			return tagDataType;
		}

		public void setTagDataType(byte tagDataType) {
			this.tagDataType = tagDataType;
		}

		public override string ToString() {
			// The d format prints id, type and class as decimal integers, and a null name prints
			// as empty.
			return string.Format("[HDTag Name = {0} Id={1:d} Type={2:d} Class={3:d}]", name, id, tagDataType, tagClass);
		}
	}
}
