/*
 * Encodes empty, full or both as a two-bit flag set and tests a status code string against it. The
 * constructors derive the flags from an int, a code string, a container, a product, or an item's
 * product looked up by material number. Some container-type codes set both flags.
 */
using System;
using Vallalor.Babel.Session;

namespace Vallalor.Babel.BO.Util
{
	public class Status : IEquatable<string>
	{
		public static int Empty = 1; //0x1
		public static int Full = 2; //0x2

		private int status;

		public bool IsFull
		{
			get { return (status & Status.Full) == Status.Full; }
		}

		public bool IsEmpty
		{
			get { return (status & Status.Empty) == Status.Empty; }
		}

		public Status(int status)
		{
			this.status = status;
		}

		public Status(string status)
		{
			// Only "02" yields Full; any other string, the empty one included, yields Empty. The
			// argument must not be null.
			this.status = status.Equals("02") ? Status.Full : Status.Empty;
		}

		public Status(IContainer container)
		{
			this.status = container.ContainerType.Equals("03") || container.ContainerType.Equals("04") ||
			              container.ContainerType.Equals("05")
				              ? Status.Full | Status.Empty
				              : container.IsFull
				                ? Status.Full
				                : Status.Empty;
		}

		public Status(Product product)
		{
			if (product.ContainerType.Equals("03") || product.ContainerType.Equals("04") ||
			    product.ContainerType.Equals("05") || product.IsErsa)
			{
				this.status = Status.Full | Status.Empty;
				return;
			}
			this.status = product.IsFull ? Status.Full : Status.Empty;
		}

		/// <summary>
		/// A material number with no product in the session is treated like the special container
		/// types, so both flags are set.
		/// </summary>
		public Status(IItem item)
		{
		    Product product = BabelSession.Instance.GetProduct(item.MatNr);
            if (product == null || 
                product.ContainerType.Equals("03") || 
                product.ContainerType.Equals("04") || 
                product.ContainerType.Equals("05"))
            {
                this.status = Status.Full | Status.Empty;
                return;
            }
            this.status = product.IsFull ? Status.Full : Status.Empty;
		}

		#region IEquatable<string> Member

		public bool Equals(string other)
		{
			Status otherStatus = new Status(other);
			// True when every flag of the other status is also set here. Example: this =
			// Full|Empty = 3 and "02" gives Full = 2, so 3 & 2 = 2 and the result is true; this =
			// Empty = 1 gives 1 & 2 = 0, false.
			return (this.status & otherStatus.status) == otherStatus.status;
		}

		#endregion
	}
}
