#pragma warning disable 1591

namespace BabelDroidEMDK_3_0 {
    /// <summary>
    ///  Fasst alle Resourcenkennungen für die Anwendung zusammen.
    ///  
    ///  ヅ Dieser Quellcode wurde automatisch generiert vom Xamarin.Android-Tool für ヅ
    ///  ヅ Design-Unterstützung. Er sollte nicht geändert werden.             ヅ
    ///  
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.0.0.73")]
    public class Resource {
        static Resource() {
            global::Android.Runtime.ResourceIdManager.UpdateIdValues();
        }
        public class Attribute {
            static Attribute() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            private Attribute() {
            }
        }
        
        public class Raw {
            
            // aapt resource value: 0x7f020000
            public static int Beep = 2130771968;
            
            // aapt resource value: 0x7f020001
            public static int BeepRefuse = 2130771969;
            
            static Raw() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Raw() {
            }
        }
    }
}
#pragma warning restore 1591
