/*
 * Logs a user in by hashing the password and opening the session. If the user already runs a
 * session and confirms, it tries again with a forcing flag. Online, it may flag a password change
 * and refresh products; offline, it rereads the hashes. In some cases it then reloads the
 * company's extra services into the session. Failures surface as WrongUsernamePasswdException,
 * ProductUpdateFailedException or rethrown exceptions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Session;
using Vallalor.Babel.BO;
using Vallalor.Babel.BabelAppContext;
using System.Security.Cryptography;
using Vallalor.Babel.Workflow.Operation.Exceptions;
using Vallalor.Babel.Dialog;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Persistence;
using System.Net;
using Vallalor.Babel.Workflow.Helper.PO;

namespace Vallalor.Babel.Workflow.Operation
{
    public sealed class LoginOkOperation
    {
        #region Private Member

        private IBabelResourceManager manager = BabelContext.BabelResourceManager;
        private BabelSession session = BabelSession.Instance;


        #endregion

        #region Functions

        public void Operate(PoLoginOk poLoginOk)
        {
            bool opened = false;
            string hashedPassword = string.Empty;
            try
            {
                // The UTF-8 bytes of the password are MD5-hashed and Base64-encoded; session.Open
                // receives both the hash and the plain password.
                MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
                byte[] data = System.Text.Encoding.UTF8.GetBytes(poLoginOk.Passwd);
                byte[] result = md5.ComputeHash(data);
                hashedPassword = Convert.ToBase64String(result);

                // The first attempt passes an empty string as the fifth argument; the retry after
                // the user confirms passes "X".
                opened = session.Open(poLoginOk.Username, hashedPassword, poLoginOk.Passwd, poLoginOk.Plant, string.Empty, poLoginOk.FromOffline);
            }
            catch (UserAlreadyRunsASession e)
            {
                BabelDialogResult result = BabelContext.Dialog.Show(e.Message, string.Empty, BabelMessageBoxButtons.OKCancel);
                if (result == BabelDialogResult.OK)
                {
                    try
                    {
                        opened = session.Open(poLoginOk.Username, hashedPassword, poLoginOk.Passwd, poLoginOk.Plant, "X", poLoginOk.FromOffline);
                    }
                    catch (InvalidUserPlantException)
                    {
			            throw;
                    }
                    catch
                    {
                        throw;
                    }

                    // A retry that still fails closes the session before reporting wrong
                    // credentials; pressing Cancel reports wrong credentials straight away.
                    if (!opened)
                    {
                        session.Close();
                        throw new WrongUsernamePasswdException();
                    }
                }
                else
                {
                    throw new WrongUsernamePasswdException();
                }
            }
            catch (WebException)
            {
                // Only shows the message; opened stays false, so the check below throws
                // WrongUsernamePasswdException afterwards.
                Exit(manager.GetString("ERROR_WEBSERVICE"));
            }
            catch (SystemDateTimeException)
            {
                throw;
            }

            if (!opened)
            {
                throw new WrongUsernamePasswdException();
            }

            if (session.BabelIsOnline)
            {
                // check if password initialy is active
                if (User.PasswordIsInitial(poLoginOk.Passwd))
                {
                    // Sets a flag on the request object for the caller to act on; the login itself
                    // still goes on.
                    poLoginOk.ChangePasswd = true;
                }
                
                // update NVE-Hashwerte
                if (!poLoginOk.FromOffline && !session.UpdateProducts(poLoginOk.ReloadProducts))
                {
                    // The product update runs only when the login does not come from offline; a
                    // failed update shows a message and aborts the login.
                    BabelContext.Dialog.Show(manager.GetString("ERROR_PRODUCT_UPDATE"));
                    throw new ProductUpdateFailedException();
                }
            }
            else
            {
                // Offline there is no product update, so the stored hashes are reread instead.
                session.User.ProductMapper.RereadHashes();
            }

            // Extra services are reloaded when offline, or when online and the login does not come
            // from offline; only an online login from offline skips this. Both collections are
            // cleared first, so no entries from an earlier load remain.
            if (!session.BabelIsOnline || !poLoginOk.FromOffline)
            {
                List<AvailableExtraService> extraServices = PersistenceConnection.Instance.GetServiceProducts(session.User.CompanyCode);
                session.OfflineExtraServices.Clear();
                session.OnlineExtraServices.Clear();
                foreach (AvailableExtraService availableExtraService in extraServices)
                {
                    if (availableExtraService.IsOfflineService)
                    {
                        session.OfflineExtraServices.Add(availableExtraService);
                    }
                    else
                    {
                        // Online services are stored under their product number; offline services
                        // go into a plain list.
                        session.OnlineExtraServices.Add(availableExtraService.ProductNumber, availableExtraService);
                    }
                }
            }
        }

        private void Exit(string message)
        {
            BabelContext.Dialog.Show(message);
        }

        #endregion
    }
}
