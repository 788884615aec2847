#pragma warning disable 1591

[assembly: global::Android.Runtime.ResourceDesignerAttribute("Vallalor.Babel.Droid.Scanner.Resource", IsApplication=false)]

namespace Vallalor.Babel.Droid.Scanner
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public partial class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public partial class Attribute
		{
			
			static Attribute()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute()
			{
			}
		}
		
		public partial class Raw
		{
			
			// aapt resource value: 0x7F050000
			public static int Beep = 2130771968;
			
			// aapt resource value: 0x7F050001
			public static int BeepRefuse = 2130771969;
			
			static Raw()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Raw()
			{
			}
		}
	}
}
#pragma warning restore 1591
