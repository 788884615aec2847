using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Interface;
using Vallalor.Babel.SapWas;
using Vallalor.Babel.Util;

namespace Vallalor.Babel.BO
{
	/// <summary>
	/// 	<para>Generic Container</para>
	/// </summary>
	public class GenericContainer : AContainer
	{
		/// <summary>
		/// 	Constructor.
		/// </summary>
		public GenericContainer(ZMCT_CONTAINDATA containerData) : base(containerData)
		{
		}

		/// <summary>
		/// 	Constructor to create Container in PDA application.
		/// </summary>
		public GenericContainer() : base()
		{
			// Only this constructor sets the generic type; the data constructor leaves the type to
			// the base class.
			ContainerType = AContainer.ContainerTypeGeneric;
		}

		/// <summary>
		/// 	Gets or sets a value indicating whether this <see cref="IContainer"/> is empty.
		/// </summary>
		/// <value><c>true</c> if empty; otherwise, <c>false</c>.</value>
		public override bool IsEmpty
		{
			get
			{
				// While a full product is assigned, its IsEmpty alone decides both IsEmpty and
				// IsFull, so the two are always opposite.
				if (FullProduct != null)
				{
					return FullProduct.IsEmpty;
				}
				else
				{
					return base.IsEmpty;
				}
			}
			set
			{
				// The stored value is read back only while FullProduct is null.
				base.IsEmpty = value;
			}
		}

		/// <summary>
		/// 	Gets a value indicating whether this instance is full.
		/// </summary>
		/// <value><c>true</c> if this instance is full; otherwise, <c>false</c>.</value>
		public override bool IsFull
		{
			get
			{
				if (FullProduct != null)
				{
					return !FullProduct.IsEmpty;
				}
				else
				{
					return base.IsFull;
				}
			}
			set
			{
				base.IsFull = value;
			}
		}
	}
}
