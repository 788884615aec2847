/*
 * Creates AndroidESign instances and turns a stored signature image into a one-bit hex raster. It
 * holds the AndroidESign that Finish registered for a new delivery, so SetNewDeliveryNumber can
 * hand a new number to that instance, which redraws and saves its note; the reference is cleared
 * after that call or when the new delivery's signature is deleted.
 */
using System.Globalization;
using System.IO;
using System.Text;
using Android.Graphics;
using Vallalor.Babel.Droid.Util;
using Vallalor.Babel.Printing.ESign;
using IOPath = System.IO.Path;

namespace Vallalor.Babel.Droid.Printing
{
	public class AndroidESignFactory : AESignFactory
	{
		private AndroidESign eSign = null;

		public AndroidESignFactory()
		{
		}

		internal AndroidESign ESign
		{
			set
			{
				eSign = value;
			}
		}

		public override IESign GetESign(string name, BO.Delivery delivery, CultureInfo cultureInfo)
		{
			return new AndroidESign(name, delivery, cultureInfo);
		}

		public override string GetESignPath()
		{
			return AndroidPathUtil.GetESignFilePath(eSignFolder) + IOPath.DirectorySeparatorChar;
		}

		/// <summary>
		/// Scales the signature to a fixed size and packs one bit per pixel, most significant bit
		/// first, two hex digits per byte; a pixel sets its bit only when red, green and blue are
		/// all at most 6. Rows are padded to a multiple of 8 with unset bits: width 266 leaves 2
		/// over, so 6 are added for 272 pixels, which is 34 bytes per row passed to ESignature.
		/// </summary>
		public override IESignature GetESignature(string deliveryNumber)
		{
			string fileName = GetFileName(deliveryNumber, true);
			Bitmap bitmap = BitmapFactory.DecodeFile(fileName);
			Bitmap scaledBitmap = Bitmap.CreateScaledBitmap(bitmap, 266, 127, true);

			int threshold = 6;

			StringBuilder result = new StringBuilder();
			int newWidth = 8 - scaledBitmap.Width % 8;
			if (newWidth == 8)
			{
				newWidth = scaledBitmap.Width;
			}
			else
			{
				newWidth += scaledBitmap.Width;
			}
			for (int h = 0; h < scaledBitmap.Height; h++)
			{
				int currentValue = 128;
				int resultValue = 0;

				for (int w = 0; w < newWidth; w++)
				{
					bool isBlack = true;
					if (w < scaledBitmap.Width)
					{
						System.Drawing.Color color = System.Drawing.Color.FromArgb(scaledBitmap.GetPixel(w, h));
						isBlack = (color.R <= threshold) && (color.G <= threshold) && (color.B <= threshold);
					}
					else
					{
						isBlack = false;
					}
					if (isBlack)
					{
						resultValue = resultValue | currentValue;
					}
					currentValue = currentValue >> 1;

					if (currentValue == 0)
					{
						result.Append(resultValue.ToString("X2"));
						currentValue = 128;
						resultValue = 0;
					}
				}
			}

			return new ESignature(result.ToString(), (newWidth / 8), scaledBitmap.Height, fileName);
		}


		/// <summary>
		/// Acts only when the file for an empty delivery number exists and an instance is
		/// registered; clearing the reference after the call overrides the re-registration Finish
		/// makes for a new delivery.
		/// </summary>
		public override void SetNewDeliveryNumber(string deliveryNumber)
		{
			string sourceFile = GetFileName(string.Empty, false);
			FileInfo sourceFileInfo = new FileInfo(sourceFile);
			if (sourceFileInfo.Exists && eSign != null)
			{
				eSign.SetNewDeliveryNumber(deliveryNumber);
				ESign = null;
			}
		}

		protected override void MoveFile(FileInfo fileInfo, string target)
		{
			AndroidPathUtil.FileMoveTo(fileInfo, target);
		}

		public override void DeleteNewDeliverySignature()
		{
			base.DeleteNewDeliverySignature();
			ESign = null;
		}
	}
}
