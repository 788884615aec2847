/*
 * Holds one navigation view entry: a name and class passed to Element, an action and activity
 * name, and a list of mappings whose targets can be searched. IsValidTarget and GetTarget look
 * targets up by Name, and GetTargetByKey looks them up by Key. All three scan the mappings in list
 * order and stop at the first match.
 */
using System.Collections.Generic;


namespace Vallalor.Babel.Navigation
{
    public class ViewDefinition : Element
    {
        string _action = null;
        string _activity = null;

        /// <summary>
        /// Exposed directly through Mappings, so callers can add to this same list; nothing else in
        /// the class fills it.
        /// </summary>
        List<Mapping> mappings = new List<Mapping>();

        public ViewDefinition(string name, string className, string action, string activity)
            : base(name, className)
        {
            _action = action;
            _activity = activity;
        }

        /// <summary>
        /// Runs the same search as GetTarget but reports only whether a match exists.
        /// </summary>
        public bool IsValidTarget(string key)
        {
            foreach (Mapping mapping in mappings)
            {
                foreach (Target target in mapping.Targets)
                {
                    if (target.Name.Equals(key))
                        return true;
                }
            }
            return false;
        }

        public Target GetTarget(string key)
        {
            foreach (Mapping mapping in mappings)
            {
                foreach (Target target in mapping.Targets)
                {
                    if (target.Name.Equals(key))
                        return target;
                }
            }
            // Null means no target in any mapping has that name.
            return null;
        }

        public string Action
        {
            get { return _action; }
        }

        public string Activity
        {
            get { return _activity; }
        }

        public List<Mapping> Mappings
        {
            get { return mappings; }
        }

        /// <summary>
        /// Unlike GetTarget, this compares the argument with Target.Key and calls Equals on the
        /// argument, so a null key throws instead of returning null.
        /// </summary>
        public Target GetTargetByKey(string key)
        {
            foreach (Mapping mapping in mappings)
            {
                foreach (Target target in mapping.Targets)
                {
                    if (key.Equals(target.Key))
                    {
                        return target;
                    }
                }
            }
            return null;
        }


    }
}
