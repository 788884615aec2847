/*
 * Exception that carries the Cylinder involved, so a handler can read it back; no message is set.
 */
using System;
using Vallalor.Babel.BO;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.Exceptions
{
	internal class FilledCylinderAlreadyPalletisedException : Exception
	{
		private Cylinder cylinder;

		public FilledCylinderAlreadyPalletisedException(Cylinder cylinder)
		{
			this.cylinder = cylinder;
		}

		public Cylinder Cylinder
		{
			get { return this.cylinder; }
		}
	}
}
