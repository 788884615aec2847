/*
 * Immutable pair of a label and a value, both set once by the constructor and exposed read-only.
 */
using Vallalor.Babel.BO;

namespace Vallalor.Babel.BO {
    public class Info {
        private string label;
        private string val;

        public Info(string label, string val) {
            this.label = label;
            this.val = val;
        }

        public string Label {
            get { return label; }
        }
        public string Value {
            get { return val; }
        }
    }
}
