/*
 * Creates signature forms for a Delivery with a CultureInfo and manages stored signatures per
 * delivery number. It covers existence checks, deletion, file names, images as byte arrays,
 * backups, the storage path and a scale factor.
 */
using Vallalor.Babel.BO;

namespace Vallalor.Babel.Printing.ESign
{
    public interface IESignFactory
    {
        IESign GetESign(string name, Delivery delivery, System.Globalization.CultureInfo cultureInfo);
                                           
        void DeleteNewDeliverySignature();

        bool DeleteSignature(string deliveryNumber);

        string GetFileName(string deliveryNumber, bool isSignature);

        IESignature GetESignature(string deliveryNumber);

        bool ESignatureExists(string deliveryNumber);

        byte[] GetImageAsByteArray(string deliveryNumber, bool isNew, bool isReplenishmentDelivery);

        void BackupImages();

        string GetESignPath();

        int GetScaleFactor();

        string ActualFolder { get; }
        void SetNewDeliveryNumber(string deliveryNumber);
    }
}
