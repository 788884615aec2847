/*
 * Carries the result of a login. The user name, password, plant and offline flag are fixed at
 * construction. The password-change and product-reload flags stay settable afterwards.
 */
namespace Vallalor.Babel.Workflow.Helper.PO
{
	public class PoLoginOk
	{
		private readonly string username;
		private readonly string passwd;
		private readonly string plant;
		private readonly bool fromOffline;
		/// <summary>
		/// These two fields are not readonly, unlike those above, because their setters below
		/// change them after construction.
		/// </summary>
		private bool changePasswd;
		private bool reloadProducts;
	    

		public PoLoginOk(string username, string passwd, string plant, bool fromOffline, bool changePasswd, bool reloadProducts)
		{
			this.username = username;
			this.passwd = passwd;
			this.plant = plant;
			this.fromOffline = fromOffline;
			this.changePasswd = changePasswd;
			this.reloadProducts = reloadProducts;
		}


		public string Username
		{
			get { return username; }
		}

		public string Passwd
		{
			get { return passwd; }
		}

		public string Plant
		{
			get { return plant; }
		}

		public bool FromOffline
		{
			get { return fromOffline; }
		}

		public bool ChangePasswd
		{
			get { return changePasswd; }
			set { changePasswd = value; }
		}

		public bool ReloadProducts
		{
			get { return reloadProducts; }
			set { reloadProducts = value; }
		}
	}
}
