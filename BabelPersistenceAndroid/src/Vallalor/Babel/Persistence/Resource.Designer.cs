namespace Vallalor.Babel.Persistence {
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource {
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		public Resource() {
		}
		public partial class Attribute {
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			private Attribute() {
			}
		}
		public partial class String {
			// aapt resource value: 0x7f010000
			public static int ApplicationName = 2130771968;
			// aapt resource value: 0x7f010001
			public static int Hello = 2130771969;
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			private String() {
			}
		}
	}
}
