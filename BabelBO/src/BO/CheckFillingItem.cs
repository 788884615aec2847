/*
 * Presents an IBatchable container as an IContainerItem row in a list of filled containers.
 * Barcode and fill counter are read live from the container, the check mark is kept on the item,
 * and every other display column is an empty string.
 */
using Vallalor.Babel.Interface;

namespace Vallalor.Babel.BO
{
    public class CheckFillingItem : IContainerItem
    {
        /// <summary>
        /// Every container-backed property reads through this reference, so shown values follow
        /// later changes to the container.
        /// </summary>
        IBatchable container;
        private bool isChecked;

        private IBabelResourceManager manager
            = BabelAppContext.BabelContext.BabelResourceManager;


        /// <summary>
        /// Initializes a new instance of the <see cref="CheckFillingItem"/> class with the <see cref="container"/> 
        /// and <see cref="fillCounter"/>.
        /// </summary>
        /// <param name="container">The container.</param>
        /// <param name="fillCounter">The fill counter.</param>
        public CheckFillingItem(IBatchable container, int fillCounter)
        {
            // fillCounter is accepted but not stored; FillCounter always reads the container's own
            // counter.
            this.container = container;
        }


        /// <summary>
        /// Initializes a new instance of the <see cref="CheckFillingItem"/> class with the <see cref="container"/>.
        /// </summary>
        /// <param name="container">The container.</param>
        public CheckFillingItem(IBatchable container)
            : this(container, 0)
        {
        }


        public IBatchable Container
        {
            get { return container; }
        }

        public string Barcode
        {
            get { return container.Barcode; }
        }

        public int FillCounter
        {
            get { return container.FillCounter; }
        }

        public string DisplayedBarcode
        {
            get { return container.Barcode; }
        }

        /// <summary>
        /// These columns are not filled for this item type and always show an empty string.
        /// </summary>
        public string DisplayedContainerType
        {
            get { return string.Empty; }
        }

        public string DisplayedMaterialNumber
        {
            get { return string.Empty; }
        }

        public string DisplayedScannedType
        {
            get { return string.Empty; }
        }

        public string DisplayedMaterialDescr
        {
            get { return string.Empty; }
        }

        public string DisplayedReturnPlant
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// The check mark belongs to this item only and starts as false.
        /// </summary>
        public bool IsChecked
        {
            get { return isChecked; }
            set { isChecked = value; }
        }


        public string DisplayedFillCounter
        {
            get 
            {
                // A negative counter is displayed as a dash. Example: -1 shows "-", while 3 shows
                // "3".
                if(container.FillCounter<0)
                {
                    return "-";
                }
                else
                {
                    return container.FillCounter.ToString();
                }
            }          
        }
    }
}
