/*
 * Single shared navigation history of HistoryEntry targets. Add ignores an entry whose target
 * equals the top one. StepBack drops entries until one matching a back node of the current entry
 * is on top. Back2LastReturn drops entries down to the nearest marked one and navigates there.
 * returnMarkCounter must equal the number of marked entries, so every removal of a marked entry
 * decrements it.
 */
using System;
using System.Collections.Generic;


namespace Vallalor.Babel.Navigation {
    public class HistoryStack {

        int returnMarkCounter = 0;
        List<HistoryEntry> entries = new List<HistoryEntry>();

        public static readonly HistoryStack Instance = new HistoryStack();

        private HistoryStack() {}

        public void Clear() {
            entries = new List<HistoryEntry>();
            returnMarkCounter = 0;
        }

        public void Add(HistoryEntry entry) {
            if (entries.Count == 0) {
                entries.Add(entry);
                return;
            }

            if (!entries[entries.Count - 1].Target.Equals(entry.Target)) {
                entries.Add(entry);
            }
        }

        /// <summary>
        /// Example: with entries A, B, C and C's back nodes naming A, it removes C and B and
        /// returns "A". With no match nothing is removed and the result is empty, as it is with one
        /// entry or none.
        /// </summary>
        public string StepBack() {
            if (entries.Count > 1) {
                bool findNode = false;
                HistoryEntry current = entries[entries.Count - 1];
                List<Backnode> backnodes = current.Backnodes;
                List<HistoryEntry> remove = new List<HistoryEntry>();
                remove.Add(current);

                for (int i = entries.Count - 2; i >= 0; i--) {
                    foreach (Backnode node in backnodes) {
                        if (node.Name.Equals(entries[i].Target)) {
                            findNode = true;
                            break;
                        }
                    }
                    if (findNode) {
                        break;
                    }
                    remove.Add(entries[i]);
                }

                if (findNode) {
                    foreach (HistoryEntry r in remove) {
                        if (r.IsReturnMark) {
                            returnMarkCounter--;
                        }
                        entries.Remove(r);
                    }

                    if (entries.Count > 0) {
                        return entries[entries.Count - 1].Target;
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Requires at least one entry; marking an already marked entry leaves the counter
        /// unchanged.
        /// </summary>
        public void CurrentAsReturnMark() {
            if (!entries[entries.Count - 1].IsReturnMark) {
                returnMarkCounter++;
                entries[entries.Count - 1].IsReturnMark = true;
            }
        }

        /// <summary>
        /// True when a mark exists below the top: with only one mark, it must not be on the top
        /// entry.
        /// </summary>
        public bool HasReturnMark() {
            return (returnMarkCounter > 0 &&
                    (returnMarkCounter > 1 ||
                    !entries[entries.Count - 1].IsReturnMark));
        }

        /// <summary>
        /// The top entry is always removed, even if marked, and then entries down to and including
        /// the nearest mark below. E.g. A marked, B, C removes all three, drops the counter to zero
        /// and navigates to A.
        /// </summary>
        public void Back2LastReturn(Vallalor.Babel.Action.IAction action) {
            if (entries.Count > 1 && HasReturnMark()) {
                HistoryEntry lastReturn = entries[entries.Count - 1];
                List<HistoryEntry> remove = new List<HistoryEntry>();
                remove.Add(lastReturn);
                for (int i = entries.Count - 2; i >= 0; i--) {
                    if(!entries[i].IsReturnMark) {
                        remove.Add(entries[i]);
                    } else {
                        remove.Add(entries[i]);
                        lastReturn = entries[i];
                        break;
                    }
                }
                foreach(HistoryEntry r in remove) {
                    if (r.IsReturnMark) {
                        returnMarkCounter--;
                    }
                    entries.Remove(r);
                }
                action.Navigate(lastReturn.Target);
            }
        }
    }
}
