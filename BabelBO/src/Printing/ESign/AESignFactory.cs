using System;
using System.Globalization;
using System.IO;
using Vallalor.Babel.BabelAppContext;
using Vallalor.Babel.BO;
using Vallalor.Babel.Utility.Logger;
using Vallalor.Babel.Interface;
using Vallalor.Babel.Session;


namespace Vallalor.Babel.Printing.ESign
{
    /// <summary>
    /// Base class for the eSign Factories
    /// </summary>
    public abstract class AESignFactory : IESignFactory
    {
        #region Constants

        /// <summary>
        /// default eSign folder name
        /// </summary>
        protected static string eSignFolder = "eSign";
        /// <summary>
        /// default eSign new folder name
        /// </summary>
        protected static string eSignNewFolder = "New";
        /// <summary>
        /// default eSign old folder name
        /// </summary>
        protected static string eSignOldFolder = "Old";
        /// <summary>
        /// default eSign oldest folder name
        /// </summary>
        protected static string eSignOldestFolder = "Oldest";
        /// <summary>
        /// default eSign actual folder name
        /// </summary>
        protected const string eSignActualFolder = "Actual";
        /// <summary>
        /// new directory marker
        /// </summary>
        protected const string eSignNewNumber = "new";
        /// <summary>
        /// extension for JPG
        /// </summary> 
        protected const string extension = ".JPG";
        /// <summary>
        /// signature width
        /// </summary>
        protected const int destSignatureWidth = 266;
        /// <summary>
        /// signature height
        /// </summary>
        protected const int destSignatureHeight = 127;
        /// <summary>
        /// file name prefix for signature files
        /// </summary>
        private const string signatureFileNamePrefix = "Sign_";


        #endregion

        /// <summary>
        /// Logging instance
        /// </summary>
        protected readonly ILogger log = LogManager.GetLogger();

        protected readonly IBabelResourceManager manager = BabelContext.BabelResourceManager;
        #region Public space for the implementation in sub classes
        public abstract IESign GetESign(string name, Delivery delivery, CultureInfo cultureInfo);
  
        /// <summary>
        /// Gets the main path of the esign files.
        /// </summary>
        /// <returns>main esign path</returns>
        public abstract string GetESignPath();

        public abstract IESignature GetESignature(string deliveryNumber);
        /// <summary>
        /// Only the signature file ("Sign_" prefix) is checked, not the delivery image.
        /// </summary>
        public virtual bool ESignatureExists(string deliveryNumber)
        {
            FileInfo fi = new FileInfo(GetFileName(deliveryNumber, true));
            return fi.Exists;
        }

        #endregion

        
        /// <summary>
        /// deletes the signed file for the new deliveries and signatures
        /// </summary>
        public virtual void DeleteNewDeliverySignature()
        {
            // The unnumbered files are named "new.JPG" and "Sign_new.JPG" in the Actual folder.
            FileInfo fi = new FileInfo(GetFileName("", false));
            if (fi.Exists)
            {
                try
                {
                    fi.Delete();
                }
                catch (Exception exp)
                {
                    log.Debug("AESign: file of new delivery could not be deleted", exp);
                }
            }

            FileInfo fiSign = new FileInfo(GetFileName("", true));
            if (fiSign.Exists)
            {
                try
                {
                    fiSign.Delete();
                }
                catch (Exception exp)
                {
                    log.Debug("AESign: ESignature file of new delivery could not be deleted", exp);
                }
            }
        }
        /// <summary>
        ///  deletes the actual signed file and its signature
        /// </summary>
        /// <param name="deliveryNumber">delivery number of the file to be deleted</param>
        /// 
        public bool DeleteSignature(string deliveryNumber)
        {
            try
            {
                // The signature is deleted only when the delivery image exists. If the image is
                // missing, false is returned and the signature is kept.
                string fileName = GetFileName(deliveryNumber, false);

                FileInfo fi = new FileInfo(fileName);
                if (fi.Exists)
                {
                    fi.Delete();

                    string _fileName = GetFileName(deliveryNumber, true);

                    FileInfo _fi = new FileInfo(_fileName);
                    if (_fi.Exists)
                    {
                        _fi.Delete();
                        return true;
                    }
                    // This returns true whether or not a signature file was present.
                    return true; 
                }
            }
            catch (Exception exp)
            {
                log.Debug("AESign: DeleteSignature failed: ", exp);
            }
            return false;
        }

        /// <summary>
        /// builds up the file name including the it's path and returns it
        /// </summary>
        /// <param name="deliveryNumber">delivery number of the requested file</param>
        /// <returns>the requested file name</returns>
        public string GetFileName(string deliveryNumber, bool isSignature)
        {
            // Example: number 4711 with isSignature set gives <eSignPath>Actual\Sign_4711.JPG.
            string signatureFileName = isSignature ? signatureFileNamePrefix : "";
            string filePath = GetESignPath() + AESignFactory.eSignActualFolder + Path.DirectorySeparatorChar;

            DirectoryInfo directoryInfo = new DirectoryInfo(filePath);
            if (!directoryInfo.Exists)
            {
                // Every call creates the Actual folder if it does not exist, even when only
                // building a name.
                directoryInfo.Create();
            }

            // A null delivery number throws here.
            if (deliveryNumber.Equals(".") || deliveryNumber.Equals(String.Empty))
            {
                return filePath + signatureFileName + AESignFactory.eSignNewNumber + AESignFactory.extension;
            }
            else
            {
                return filePath + signatureFileName + deliveryNumber + AESignFactory.extension;
            }
        }

        #region Public space for the implementation in sub classes

        protected virtual void MoveFile(FileInfo fileInfo, string target)
        {
            if (fileInfo.Exists)
            {
                // MoveTo throws if the target already exists, so renaming onto an existing
                // numbered file fails.
                fileInfo.MoveTo(target);
            }
        }

        #endregion

        /// <summary>
        /// Renames a file. The file, that has just been generated new deliveries, is renamed 
        /// with the generated delivery number.
        /// </summary>
        /// <param name="deliveryNumber">Delivery number of the new delivery.</param>
        private void UpdateNewDeliveryFileName(string deliveryNumber, bool isSignature)
        {
            // The unnumbered "new" files are renamed to use the delivery number once the number is
            // known.
            string oldFileName = GetFileName(".", isSignature);
            string newFileName = GetFileName(deliveryNumber, isSignature);
            FileInfo fi = new FileInfo(oldFileName);
            MoveFile(fi, newFileName);
        }

        /// <summary>
        /// Reads the eSign image from a file and returns the content as a byte stream to
        /// stored in the database.
        /// </summary>
        /// <param name="deliveryNumber">delivery number of the file to be read</param>
        /// <returns>byte stream to be stored in the database</returns>
        public byte[] GetImageAsByteArray(string deliveryNumber, bool isNew, bool isReplenishmentDelivery)
        {
            byte[] data = null;
            if (isNew)
            {
                // A new delivery without a real number yet gives null, and the files are not
                // renamed.
                if (deliveryNumber.Equals(String.Empty) || deliveryNumber.Equals("."))
                {
                    return null;
                }
                // This renames the image first and then the signature. A failure is not caught
                // here, so it reaches the caller.
                UpdateNewDeliveryFileName(deliveryNumber, false);
                UpdateNewDeliveryFileName(deliveryNumber, true);
            }

            string fileName = GetFileName(deliveryNumber, false);
            try
            {
                FileStream fileStream = File.OpenRead(fileName);
                data = new byte[fileStream.Length];
                fileStream.Read(data, 0, data.Length);
                fileStream.Close();
            }
            catch (Exception exp)
            {
                // Check wether to log missing eSign as error or as debug...
                if (BabelSession.Instance.User.IsESignMandatory(BabelSession.Instance.BabelIsOnline, isReplenishmentDelivery) && BabelContext.BabelConfig.IsESignAvailable)
                {
                    log.Debug("AESign: GetImageAsByteArray failed: ", exp);
                }
                return null;
            }
            return data;
        }

        /// <summary>
        /// Backup the eSign images in the folder 'new' to the folder 'old'
        /// and backup the eSign images in the folder 'old' to the folder 'oldest'.
        /// Should be called at the end of the application.
        /// </summary>
        public void BackupImages()
        {
            // The folders rotate Actual to New, New to Old, and Old to Oldest. Oldest is emptied
            // first so that each move finds its target free.
            string eSignPath = GetESignPath();
            string oldestPath = eSignPath + AESignFactory.eSignOldestFolder + Path.DirectorySeparatorChar;
            string oldPath = eSignPath + AESignFactory.eSignOldFolder + Path.DirectorySeparatorChar;
            string newPath = eSignPath + AESignFactory.eSignNewFolder + Path.DirectorySeparatorChar;
            string actualPath = eSignPath + AESignFactory.eSignActualFolder + Path.DirectorySeparatorChar;

            try
            {
                DirectoryInfo diActual = new DirectoryInfo(actualPath);
                if (!diActual.Exists)
                {
                    return;
                }
                // With an empty Actual folder nothing rotates, so older generations are kept.
                if (diActual.GetFiles().Length == 0)
                {
                    return;
                }

                log.Debug("AESign: image backup");

                DirectoryInfo diOldest = new DirectoryInfo(oldestPath);
                if (!diOldest.Exists)
                {
                    diOldest.Create();
                }

                DirectoryInfo diOld = new DirectoryInfo(oldPath);
                if (!diOld.Exists)
                {
                    diOld.Create();
                }

                DirectoryInfo diNew = new DirectoryInfo(newPath);
                if (!diNew.Exists)
                {
                    diNew.Create();
                }

                // remove all files in oldest folder
                foreach (FileInfo fileInfo in diOldest.GetFiles())
                {
                    fileInfo.Delete();
                }

                // move all files in the folder 'old' to the folder 'oldest'
                foreach (FileInfo fileInfo in diOld.GetFiles())
                {
                    string target = oldestPath + fileInfo.Name;
                    MoveFile(fileInfo, target);
                }

                // remove all files in old folder. set status to 'old'
                foreach (FileInfo fileInfo in diNew.GetFiles())
                {
                    string target = oldPath + fileInfo.Name;
                    MoveFile(fileInfo, target);
                }

                // remove all files in new folder. set status to 'new'
                foreach (FileInfo fileInfo in diActual.GetFiles())
                {
                    string target = newPath + fileInfo.Name;
                    MoveFile(fileInfo, target);
                }
            }
            catch (Exception exp)
            {
                // A failure stops the rotation partway and is only logged, so files can be left
                // split across folders.
                log.Debug("AESign: image backup failed: ", exp);
            }
        }

        
        /// <summary>
        /// calcaulate the scale factor of the display that takes an image
        /// </summary>
        /// <returns>scale factor</returns>
        public int GetScaleFactor()
        {
            return BabelContext.HardwareType.ScreenScaleFactor;
        }

        public string GetBatchTerm(Product product, string alternativeResource, CultureInfo cultureInfo)
        {
            string term = String.Empty;

            ProductGroup productGroup = ProductGroupUtil.Instance.GetProductGroup(product);
            if (productGroup != null)
            {
                // The product group's batch term is used first; the resource text is used only
                // when that term is empty.
                term = productGroup.GetBatchTerm(cultureInfo.TwoLetterISOLanguageName);
            }

            if (term.Equals(String.Empty))
            {
                term = manager.GetString(alternativeResource, cultureInfo);
                // A missing resource gives an empty string rather than null.
                if (term == null)
                {
                    term = String.Empty;
                }
            }
            return term;
        }

        public virtual void SetNewDeliveryNumber(string deliveryNumber){}

        #region Definiton of properties

        public string ActualFolder
        {
            get { return AESignFactory.eSignActualFolder; }
        }
        #endregion

        
    }
}
