using System;
using System.Collections.Generic;

namespace Vallalor.Babel.BO
{
    /// <summary>
    /// Holds a column type and a width, both fixed once the column is built.
    /// </summary>
    public class ContainerListColumn
    {
        private ContainerListColumnType columnType;

        private int width;

        public ContainerListColumn(ContainerListColumnType type, int width)
        {
            this.columnType = type;
            this.width = width;
        }

        /// <summary>
        /// The columns of a container list that shows barcode, scanned type, container type and
        /// material number. Each call builds a new list, so a caller may change it.
        /// </summary>
        public static List<ContainerListColumn> DefaultColums
        {
            get
            {
                List<ContainerListColumn> columns = new List<ContainerListColumn>();
                columns.Add(new ContainerListColumn(ContainerListColumnType.Barcode, 0));
                columns.Add(new ContainerListColumn(ContainerListColumnType.ScannedType, 50));
                columns.Add(new ContainerListColumn(ContainerListColumnType.ContainerType, 50));
                columns.Add(new ContainerListColumn(ContainerListColumnType.MaterialNumber, 100));
                return columns;
            }
        }

        public ContainerListColumnType Type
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
