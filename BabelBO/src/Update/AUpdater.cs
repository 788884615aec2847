/*
 * Provides the download step of an application update. BuildCabFileFromWas asks a web server for
 * the cab package of a given component and version and, when the reply carries the cab MIME type,
 * writes it to a local file. Derived updaters supply the update itself, the application exit, the
 * clean-up and the cab file name. Configuration gives the update directory, and each request takes
 * its credentials from a new ApplConfig.
 */
using System;
using System.IO;
using System.Net;

using Vallalor.Babel.Config;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Session;
using Vallalor.Babel.Session.Http;
using Vallalor.Babel.Utility.Logger;

namespace Vallalor.Babel.Update
{
    public abstract class AUpdater : IUpdater
    {
        protected static readonly ILogger log = LogManager.GetLogger();
        protected const string updateMime = "application/vnd.ms-cab-compressed";

        protected IBabelConfig config;
        protected IBabelResourceManager manager;

        #region Constructor
        public AUpdater(IBabelConfig configuration, IBabelResourceManager manager)
        {
            config = configuration;
            this.manager = manager;
        }
        #endregion

        protected bool BuildCabFileFromWas(string url, string component, string version, string fileName)
        {
            // Component and version are appended as COMPONENT and VERSION query parameters, e.g.
            // url?COMPONENT=X&VERSION=2 for component X and version 2; the values are concatenated
            // as given.
            HttpWebRequest request = WebRequest.Create(url + "?COMPONENT=" + component + "&VERSION=" + version) as HttpWebRequest;
            request.ContentType = "application/octet-stream";
            ApplConfig applConfig = new ApplConfig();
            request.Credentials = applConfig.Credentials;
            // Errors from GetResponse propagate to the caller, since HttpWebRequest throws a
            // WebException for failed connections and error status codes rather than returning a
            // response.
            using (HttpWebResponse response = request.GetResponse() as HttpWebResponse)
            {
                // Any other content type, such as an error page, skips all file work and yields
                // false; the comparison is exact and case-sensitive.
                if (response.ContentType.Equals(updateMime))
                {
                    Stream rStream = response.GetResponseStream();

                    if (!Directory.Exists(config.UpdateDirectory))
                    {
                        Directory.CreateDirectory(config.UpdateDirectory);
                    }
                    // The old file is deleted first because FileInfo.OpenWrite does not truncate,
                    // so writing a shorter download over a longer file would leave its trailing
                    // bytes.
                    if (File.Exists(fileName))
                    {
                        log.Info("Updater - BuildCabFileFromWas: Deleting old cab file");
                        File.Delete(fileName);
                    }
                    log.Info("Updater - BuildCabFileFromWas: Writing cab file");
                    FileInfo info = new FileInfo(fileName);
                    FileStream fs = info.OpenWrite();
                    ReadFully(rStream, fs);
                    rStream.Close();
                    fs.Flush();
                    fs.Close();
                    // The persistence backup is deleted only after the cab file has been fully
                    // written and closed.
                    Vallalor.Babel.Persistence.PersistenceConnection.Instance.DeleteBackup();
                    log.Info("Updater - BuildCabFileFromWas: Executing cab file");
                    return true;
                }
            }
            return false;
        }

        private void ReadFully(Stream stream, FileStream fs)
        {
            byte[] buffer = new byte[32768];
            // Copies in chunks of up to 32768 bytes until Read returns 0 at end of stream; a
            // 70000-byte body needs at least three writes (32768, 32768, 4464).
            while (true)
            {
                int read = stream.Read(buffer, 0, buffer.Length);
                if (read <= 0)
                    return;
                fs.Write(buffer, 0, read);
            }
        }

        #region abstract methods
        public abstract bool RunUpdate();
        public abstract void ExitApplication();
        public abstract void CleanUp();
        #endregion

        #region abstract properties
        protected abstract string UpdateCab
        {
            get;
        }
        #endregion

    }
}
