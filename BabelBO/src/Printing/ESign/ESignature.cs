/*
 * Holds a signature as a CPCL string with its width, height and file path, all fixed at
 * construction.
 */
namespace Vallalor.Babel.Printing.ESign {
    public class ESignature : IESignature {
        private string cpclString;
        private int height;
        private int width;
        private string filePath;

        /// <summary>
        /// Never changed, so VOffset always lies 22 below the height.
        /// </summary>
        private int vOffsetCoefficient = -22;

        public ESignature(string cpclString, int width, int height, string filePath) {
            this.cpclString = cpclString;
            this.width = width;
            this.height = height;
            this.filePath = filePath;
        }

        public string CpclString {
            get {return this.cpclString;}
        }

        public int Height {
            get { return this.height;}
        }

        public int Width {
            get {return this.width;}
        }

        public int VOffsetCoefficient {
            get { return vOffsetCoefficient; }
        }

        public int VOffset { 
            // Derived from height and the fixed coefficient of -22: a height of 100 gives 78.
            get { return this.height + vOffsetCoefficient; }
        }

        public string FilePath {
            get { return this.filePath; }
        }
    }
}
