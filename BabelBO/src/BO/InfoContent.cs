/*
 * Keeps an ordered list of Info objects that ignores repeated adds and enumerates them in
 * insertion order.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Vallalor.Babel.BO
{
    public class InfoContent : IEnumerable<Info>
    {
        private List<Info> infos = new List<Info>();

        /// <summary>
        /// Returns the live list, so adding through it skips the duplicate check in Add.
        /// </summary>
        public List<Info> Infos
        {
            get { return infos; }
        }

        public void Add(Info info)
        {
            // Duplicates are judged by List.Contains, which uses Info's Equals.
            if (!infos.Contains(info))
            {
                infos.Add(info);
            }
        }

        public IEnumerator<Info> GetEnumerator()
        {
            // this uses a c# 2.0 feature - not to mistake with foreach-Enumerable
            for (int i = 0; i < infos.Count; i++)
            {
                yield return infos[i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
