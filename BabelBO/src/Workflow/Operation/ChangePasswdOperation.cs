/*
 * Checks a new password entered twice, and for each broken rule shows a localized dialog and
 * throws its own exception. The rules are checked in this order: mismatch, empty, initial
 * password, equal to the user name. A password that passes is hashed with MD5 over its UTF-8
 * bytes, Base64-encoded, and handed to the session together with the plain text.
 */
using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.Session;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using System.Security.Cryptography;
using Vallalor.Babel.Transaction;

namespace Vallalor.Babel.Workflow.Operation
{
	/// <summary>
	/// Operate class for change passwd.
	/// </summary>
	public class ChangePasswdOperation
	{
		IBabelResourceManager manager = BabelAppContext.BabelContext.BabelResourceManager;
		BabelSession session = BabelSession.Instance;

		/// <summary>
		/// Operate
		/// </summary>
		public void Operate(string user, string passwd, string matchingPasswd) {
			
			// Mismatch is checked first, so an empty password with a non-empty confirmation is
			// reported as a mismatch, not as empty.
			if (!passwd.Equals(matchingPasswd)) {
				BabelAppContext.BabelContext.Dialog.Show(manager.GetString("CHANGEPASSWD_PASSWD_NOT_MATCH"));
				throw new PasswordNotMatchingException();
			}

			if (passwd.Equals(string.Empty)) {
				BabelAppContext.BabelContext.Dialog.Show(manager.GetString("CHANGEPASSWD_PASSWD_EMPTY"));
				throw new EmptyPasswdException();
			}

			if (User.PasswordIsInitial(passwd)) {
				BabelAppContext.BabelContext.Dialog.Show(manager.GetString("CHANGEPASSWD_INITIAL_PASSWD"));
				throw new InitialPasswdException();	
			}

			if (passwd.Equals(user)) {
				BabelAppContext.BabelContext.Dialog.Show(manager.GetString("CHANGEPASSWD_BAD_PASSWD"));
				throw new BadPasswordException();		
			}

			MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
			
			byte[] encodedResult = System.Text.Encoding.UTF8.GetBytes(passwd);

			// The digest is always 16 bytes, so the Base64 string is always 24 characters, e.g.
			// for any password length.
			byte[] md5code = md5.ComputeHash(encodedResult);

			string hashtPasswd = Convert.ToBase64String(md5code);
				
			
			session.SetUserPasswd(hashtPasswd, passwd);
		}
	}
}
