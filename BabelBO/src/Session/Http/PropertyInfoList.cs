/*
 * Keeps reflected properties in a SortedList whose comparer is this class itself, ordering names
 * ordinally and ignoring case.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace Vallalor.Babel.Session.Http
{
    public class PropertyInfoList : IComparer<string>
    {
        private SortedList<string, PropertyInfo> infos;
        public SortedList<string, PropertyInfo> Infos
        {
            get { return this.infos; }
        }

        public PropertyInfoList(int length)
        {
            this.infos = new SortedList<string, PropertyInfo>(length, this);
        }

        public void Add(PropertyInfo info)
        {
            // Underscores become '!', which sorts ahead of letters and digits; two names equal
            // ignoring case and that swap make Add throw ArgumentException.
            this.infos.Add(info.Name.Replace('_','!'), info);
        }

        public int Compare(string x, string y)
        {
            return String.Compare(x, y, StringComparison.OrdinalIgnoreCase);
        }
    }
}
