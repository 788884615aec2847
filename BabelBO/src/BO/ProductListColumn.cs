/*
 * Immutable pairing of a product list column type with its width, both fixed at construction and
 * exposed read-only.
 */
using System;

namespace Vallalor.Babel.BO
{
    public class ProductListColumn
    {
        private ProductListColumnType columnType;

        /// <summary>
        /// No range check is made; any int is stored as given.
        /// </summary>
        private int width;

        public ProductListColumn(ProductListColumnType type, int width)
        {
            this.columnType = type;
            this.width = width;
        }

        public ProductListColumnType Type
        {
            get
            {
                return this.columnType;
            }
        }

        public int Width
        {
            get
            {
                return this.width;
            }
        }
    }
}
