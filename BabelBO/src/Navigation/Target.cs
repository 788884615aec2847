/*
 * Adds to Element a key fixed at construction and a settable Content that starts as null, so
 * readers must handle a null Content.
 */
namespace Vallalor.Babel.Navigation
{
	/// <summary>
	/// Summary description for Target.
	/// </summary>
	public class Target : Element
	{
		#region Data-members
		private string _content;
		private string _key;
		#endregion

		public Target(string name, string className, string key) : base(name, className)
		{
			this._key		= key;
			this._content	= null;
		}

		#region Properties
		public string Content
		{
			get {return _content; }
			set {_content = value; }
		}

		public string Key
		{
			get {return _key; }
		}
		#endregion
	}	
}
