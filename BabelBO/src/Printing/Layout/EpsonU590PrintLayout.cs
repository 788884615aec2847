/*
 * Concrete layout that keeps all the base behaviour and sets 40 lines per page, which drives the
 * base class's pagination.
 */
namespace Vallalor.Babel.Printing.Layout {
	using System.IO; using System.Text.RegularExpressions; 
	using System.Resources;
	using Vallalor.Babel.BO;

	using Vallalor.Babel;
	using Vallalor.Babel.BabelAppContext;
	using Vallalor.Babel.Util;

	public class EpsonU590PrintLayout : AEpsonU590PrintLayout {

        public EpsonU590PrintLayout() : base() { 
            this.linesPerPage = 40;
        }
	}
}
