/*
 * Tests that HDBasicTag keeps every value through TagProp and back by calling each set method
 * through reflection, then comparing every getter on the original and the copy. It also checks
 * that a data server and a resource server with the same address and port are equal and hash
 * alike.
 */
using System.Linq;
using System.Reflection;
using com.pribeto.hdsdk.adapter;
using com.pribeto.hdsdk.domain.data;
using com.pribeto.hdsdk.domain.res;
using Xunit;

namespace com.pribeto.hdsdk.tests {
	public class HDBasicTagTests {
		[Fact]
		public void EveryPropertyCrossesToTagPropAndBack() {
			HDBasicTag tag = new HDBasicTag();
			MethodInfo[] methods = typeof(HDBasicTag).GetMethods();
			int i = 0;
			// Each setter gets a value from its position i, so the properties differ. For the
			// third setter, a string gets "v3", an int -3, a byte 3, a float 3.5, and any other
			// type gets true.
			foreach (MethodInfo setter in methods.Where(m => m.Name.StartsWith("set"))) {
				i++;
				System.Type type = setter.GetParameters()[0].ParameterType;
				object value = type == typeof(string) ? "v" + i : type == typeof(int) ? -i
					: type == typeof(byte) ? (object)(byte)i : type == typeof(float) ? i + 0.5f : (object)true;
				setter.Invoke(tag, new[] { value });
			}

			HDBasicTag back = HDBasicTag.getBasicTagFromAllProps(tag.transToTagProp());
			// Every parameterless get or is method is compared, including getters that have no
			// setter, so a value lost on the way fails here.
			foreach (MethodInfo getter in methods.Where(m => (m.Name.StartsWith("get") || m.Name.StartsWith("is")) && m.GetParameters().Length == 0)) {
				Assert.Equal(getter.Invoke(tag, null), getter.Invoke(back, null));
			}
			// The change date is never set, and the rebuilt tag must report it as negative.
			Assert.True(back.getChangeDate() < 0);

			TagProp props = new TagProp();
			// Flags of 2 must read as true, so the conversion cannot require exactly 1.
			props.bArchiving = 2;
			props.bScan = 2;
			HDBasicTag flagged = HDBasicTag.getBasicTagFromAllProps(props);
			Assert.True(flagged.isArchiving());
			Assert.True(flagged.isScan());
		}

		[Fact]
		public void DataAndResourceServersOfOneAddressAreOneKey() {
			HDDataServer data = new HDDataServer("127.0.0.1", 12084);
			HDResourceServer res = new HDResourceServer("127.0.0.1", 12084);
			// Equality and hash ignore whether a server is a data or a resource server, so both
			// kinds act as the same key.
			Assert.True(data.Equals(res));
			Assert.True(res.Equals(data));
			Assert.Equal(data.GetHashCode(), res.GetHashCode());
			Assert.False(data.Equals(new HDDataServer("127.0.0.1", 12085)));
			Assert.Equal("[HDServer IP = 127.0.0.1 Port=12084]", data.ToString());
		}
	}
}
