using System;
using System.Collections.Generic;

namespace Pridavex.Model.Scripting.Builder
{
    /// <summary>
    /// Used to iterate between scripts and conditions.
    /// </summary>
    public class BuildIterator
    {

        /// Root of the iteration; holds the base name and the built scripts
        private BuildIterator rootIterator;

        /// The current step of the logical tree unfolding.
        private BuildStepType buildStep;

        /// Current condition in the tree
        private ConditionBuilder builder;

        /// Test script naming helper
        private char testLetter = 'A';

        /// Root-only property, holds name of the script to use as a base for the tested steps
        private string baseScriptName = "";

        private IList<ValueBuildIterator> thenRequests = new List<ValueBuildIterator>();
        private IList<ValueBuildIterator> elseRequests = new List<ValueBuildIterator>();
        private IList<Script> scripts = new List<Script>();

        /// Initiator.
        /// Parameters for the root only.
        public  BuildIterator(String baseName, ConditionBuilder builder)
        {            
            // Only the root sets a base name. Child iterators keep an empty name, because
            // CreateScript always reads the root's name.
            BaseScriptName = baseName;
            // The root points to itself, so RootIterator is never null on the root.
            rootIterator = this;
            this.builder = builder;
        }

        /// <summary>
        /// Constructor on "going up" one level from the leaf
        /// </summary>
        public BuildIterator(BuildIterator root, ConditionBuilder builder)
        {
            // Children share the root, so every script they create goes into the single list that
            // the root holds.
            this.rootIterator = root;
            this.builder = builder;
        }

        /// Condition behind this iterator.
        public virtual ConditionBuilder Builder
        {
            get { return builder; }
            set { builder = value; }
        }

        /// Reqs for this branch
        public IList<ValueBuildIterator> ThenRequests
        {
            get { return thenRequests; }
            set { thenRequests = value; }
        }

        /// Reqs for this else branch
        public IList<ValueBuildIterator> ElseRequests
        {
            get { return elseRequests; }
            set { elseRequests = value; }
        }


        /// The current step of the logical tree unfolding.
        public virtual BuildStepType BuildStep
        {
            get { return buildStep; }
            set { buildStep = value; }
        }

        /// Scripts being built this moment.
        public IList<Script> Scripts
        {
            get { return scripts; }
            set { scripts = value; }
        }

        /// Base for all branches
        public BuildIterator RootIterator
        {
            get { return rootIterator; }
            set { rootIterator = value; }
        }

        /// Name of the base Script for all other scripts
        public string BaseScriptName
        {
            get { return baseScriptName; }
            set { baseScriptName = value; }
        }

        /// Test script naming helper        
        public char TestLetter
        {
            get { return testLetter; }
            set { testLetter = value; }
        }


        /// <summary>
        /// Goes further.
        /// </summary>
        /// <returns>BuildStepType</returns>
        public virtual BuildStepType MoveNext()
        {
            // Steps to the next enum member in declaration order, for example from Init to
            // GoingLeft. Calling it again after Done gives a value with no named member.
            return ++buildStep;
        }


        /// goes right (or down).
        public BuildIterator GoRight()
        {
            BuildIterator iterator;
            // A Value node is a leaf. It is cast to ConditionTest and wrapped in a
            // ValueBuildIterator, so a Value node that is not a ConditionTest would throw an
            // InvalidCastException.
            if (Builder.Right.Op == ConditionBuilder.OperatorType.Value)
            {
                iterator = new ValueBuildIterator(rootIterator, (ConditionTest) Builder.Right);
            }
            else
            {
                iterator = new BuildIterator(rootIterator, Builder.Right);
            }
            return iterator;
        }


        /// goes left (or up).
        public BuildIterator GoLeft()
        {
            BuildIterator iterator;
            if (Builder.Left.Op == ConditionBuilder.OperatorType.Value)
            {
                // Same leaf rule as in GoRight, applied to the left child.
                iterator = new ValueBuildIterator(rootIterator, (ConditionTest) Builder.Left);
            }
            else
            {
                iterator = new BuildIterator(rootIterator, Builder.Left);
            }
            return iterator;
        }

        /// <summary>
        /// Creates the new script and adds it to the list in the root.
        /// </summary>
        public Script CreateScript(string s)
        {            
            // The name is the root's base name plus the suffix. For example, a base of "Scan" with
            // the suffix "A" gives "ScanA". Repeated suffixes produce scripts with the same name.
            Script script = new Script(rootIterator.BaseScriptName + s);            
            rootIterator.Scripts.Add(script);
            return script;
        }


        /// All build steps
        public enum BuildStepType : int
        {        
            /// Very begining
            Init,            
            GoingLeft,
            GoingRight,
            GoingUp,            
            /// the end
            Done,
            // a value test starts where the walk starts and ends where it ends
            Start = Init,
            Test = 5,
            End = Done,
        }

    }
}
