using System;
using System.Collections.Generic;
using System.Linq;

namespace Pridavex.Model.Scripting.Builder
{
    public class BuildRoot
    {
        public CodeBlockBuilder Sub(int id, string name)
        {
            return Sub(id, name, Callback.None);
        }

        public CodeBlockBuilder Sub(int id, string name, Callback callback)
        {
            return Sub(id, name, callback, null);
        }

        public CodeBlockBuilder Sub(int id, string name, Range reservedRange)
        {
            return Sub(id, name, Callback.None, reservedRange);
        }

        public CodeBlockBuilder Sub(int id, string name, Callback callback, Range reservedRange)
        {
            return Sub(id, name, callback, "/AntivirusTab/ScriptCallback.aspx", reservedRange);
        }



        public CodeBlockBuilder Sub(int id, string name, Callback callback, string callbackPage, Range reservedRange)
        {
            Subroutine newSub = new Subroutine(this, id, name, callback, callbackPage, reservedRange);
            subs.Add(newSub);
            return newSub;
        }

        public BuildRoot Validate()
        {
            return this;
        }

        /// <summary>
        /// Scripts are generated once, on the first call. Subs added after that never show up in
        /// the result.
        /// </summary>
        public Script[] ListScripts()
        {
            if (!generated)
            {
                GenerateScripts();
                generated = true;
            }
            return (new List<Script>(scriptList.Values)).ToArray();
        }

        /// <summary>
        /// Returns the lowest id from Min to Max inclusive that no script holds yet, or -1 when all
        /// are taken. With Min 10, Max 12 and 10 and 11 used, it returns 12.
        /// </summary>
        protected internal int FindNextAvailableIdInRange(Range r)
        {
            int i = r.Min;
            for (; i <= r.Max; i++)
            {
                if (!scriptList.ContainsKey(i))
                {
                    // we've found one
                    break;
                }
            }
            if (i <= r.Max)
                return i;
            else
                return -1; // no spaces left
        }

        /// <summary>
        /// we assume the parent is before the child in the script list
        /// </summary>
        /// <param name="parentId"></param>
        /// <param name="subId"></param>
        protected internal void CollapseUniqueIf(int parentId, int subId)
        {
            // Both ids must already be in scriptList or the indexer throws. The parent must be
            // registered before the child.
            Script parent = scriptList[parentId];
            Script ifScript = scriptList[subId];

            // change if script to the parent's name and attributes
            ifScript.Id = parent.Id;
            // The if script takes over the parent's id and name, so the parent object drops out of
            // scriptList and only the if script remains under parentId.
            ifScript.Name = parent.Name;

            // copy the parent's callbacks, if there are any
            ifScript.ScriptCallbackPages.AddAll(parent.ScriptCallbackPages);

            // remove it from the ranged scripts (if it has been added)
            rangedScripts.Remove(ifScript);

            // the parent's id now points to the if script
            scriptList[parentId] = ifScript;

            // get rid of the if script's old entry
            scriptList.Remove(subId);
        }


        protected internal Script CreateScript(int id, string name, Range range, Callback callback, string pageUrl)
        {
            Script result = GetScript(id);
            result.Name = name;
            if (callback != Callback.None)
            {
                result.RegisterCallbackPage(callback, pageUrl);
            }
            return result;
        }

        protected internal Script GetScript(int id)
        {
            if (scriptList.ContainsKey(id))
                return scriptList[id];
            else
            {
                // The placeholder name is kept only until CreateScript sets the real name.
                Script result = new Script(id, "PLACEHOLDER");
                // result does not have a range because it is already set to come
                // from this id
                scriptList.Add(id, result);
                return result;
            }
        }

        /// <summary>
        /// Place holders are used to keep track of where 'InsertAtHolder' places code.
        /// They are not used after the scripts are built and are replaced by their StepBuilder.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="p"></param>
        protected internal void AddPlaceHolder(string key, PlaceHolder p)
        {
            placeHolders[key] = p;
        }

        /// <summary>
        /// This lets you put in a new section of code referenced by a 'PlaceHolder'
        /// without explicitly demanding a script ID
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public CodeBlockBuilder InsertAtHolder(string key)
        {
            // Throws KeyNotFoundException for a key with no placeholder, including every key after
            // generation has cleared them.
            return placeHolders[key].StepBuilder;
        }

        /// <summary>
        /// Reserve a range of Script IDs that can be used in your generated script set.
        /// The range is inclusive of both the max and min values.
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        protected internal Range ReserveScriptIDRange(int min, int max)
        {
            // A new range is merged into at most one existing collapsed range, the first that
            // contains or overlaps it. A range that bridges two collapsed ranges widens only the
            // first of them.
            bool extendExisting = true;
            foreach (Range existing in collapsedRanges)
            {
                // if the existing range contains the values to be added, remember that fact
                if (min >= existing.Min && max <= existing.Max)
                {
                    extendExisting = false;
                    break;
                }
                // this overlaps the bottom of an existing range
                if (existing.Min >= min && existing.Min <= max)
                {
                    extendExisting = false;
                    existing.Min = min;
                    if (max > existing.Max) existing.Max = max;
                    break;
                }
                // this overlaps the top of an existing range
                if (existing.Max >= min && existing.Max <= max)
                {
                    extendExisting = false;
                    existing.Max = max;
                    break;
                }
            }
            // this range is not overlapping any existing range
            if (extendExisting)
            {
                collapsedRanges.Add(new Range(min, max));
            }

            // We'll keep track of it for integrity checking purposes for now
            Range r = new Range(min, max);
            reservedRanges.Add(r);
            return r;
        }


        protected internal void RegisterRangedScript(Script script, Range range)
        {
            rangedScripts[script] = range;
        }



        public IList<Range> CollapsedRanges
        {
            get
            {
                return collapsedRanges;
            }
            set { collapsedRanges = value; }
        }


        /// <summary>
        /// Placeholders are removed before the subs generate, and ranged ids are given out last, so
        /// ids fixed by subs are taken before ranged scripts fill the gaps.
        /// </summary>
        protected void GenerateScripts()
        {
            // place all of the subs in their respective places
            foreach (PlaceHolder ph in placeHolders.Values)
            {
                ph.RemoveSelf();
            }
            // clear the place holders, as they are no longer needed
            placeHolders.Clear();
            foreach (Subroutine sub in subs)
            {
                sub.Generate();
            }

            // fill in all ranged collisions
            foreach (Script s in rangedScripts.Keys)
            {
                // A null range keeps the script's own id. The last script written to an id
                // replaces any earlier one.
                Range r = rangedScripts[s];
                if (r != null)
                {
                    int i = FindNextAvailableIdInRange(r);
                    if (i == -1)
                    {
                        // A reserved range too small for its ranged scripts stops generation with
                        // this exception.
                        throw new Exception("Could not fit all scripts within the range " + r.Min + " to " + r.Max);
                    }
                    s.Id = i;
                }
                scriptList[s.Id] = s;
            }
            // ok, we don't need this anymore
            rangedScripts.Clear();
                
        }

        public void RegisterScript(Script script, Range range, Callback callback)
        {
            #region Registering a script on top of an ID that was already reserved
            // Registering explicitly drops any pending range, so the script keeps the id it has
            // now.
            if (rangedScripts.ContainsKey(script))
            {
                rangedScripts.Remove(script);
            } 
            #endregion

            #region Cleanup Old Script with this name
            //if this exact instance of a script was logged with an old ID. clean up the old ID.
            //this is needed in case a method performs a range reservation but the script was used and reloaded using InsertAtHolder
            if (scriptList.ContainsValue(script))
            {
                // Keys are gathered first and removed after the loop, because a dictionary cannot
                // change while it is being enumerated.
                List<int> staleKeys = new List<int>();
                foreach (KeyValuePair<int, Script> pair in scriptList)
                {
                    if (pair.Value == script)
                    {
                        staleKeys.Add(pair.Key);
                    }
                }
                foreach (int key in staleKeys)
                {
                    scriptList.Remove(key);
                }
            } 
            #endregion

            scriptList[script.Id] = script;
        }
        
        #region Member Variables
        private IList<Subroutine> subs = new List<Subroutine>();
        
        private Dictionary<string, PlaceHolder> placeHolders = new Dictionary<string, PlaceHolder>();

        private Dictionary<int, Script> scriptList = new Dictionary<int, Script>();

        private Dictionary<Script, Range> rangedScripts = new Dictionary<Script, Range>();

        private IList<Range> reservedRanges =  new List<Range>();

        private IList<Range> collapsedRanges = new List<Range>();

        private bool generated;   
        #endregion
    }
}
