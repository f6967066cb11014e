/*
 * Walks a ConditionBuilder tree one node at a time while scripts are built from it. Each iterator
 * holds one builder node, a step state that MoveNext advances, and lists of then and else
 * requests. Children made by GoLeft and GoRight share the same root iterator. CreateScript always
 * names scripts after the root's base name and adds them to the root's Scripts list.
 */
using Pridavex.VSA2.ScriptBuilding.Actions;
using System.Collections.Generic;

namespace Pridavex.VSA2.ScriptBuilding.Fluent
{
	public class BuildIterator
	{
		private BuildIterator rootIterator;
		private ConditionBuilder builder;
		private char testLetter = 'A';

		private string baseScriptName = "";

		/// <summary>
		/// Builder is an alias for Init, value 0. MoveNext steps through the members in declaration
		/// order, so moving past ReleaseThenLocks gives the unnamed value 6.
		/// </summary>
		public enum BuildStepType {Init, GoingLeft, GoingRight, GoingUp, Done, ReleaseThenLocks, Builder = Init};

		private BuildStepType buildStep = BuildStepType.Init;

		private IList<ValueBuildIterator> thenRequests = new List<ValueBuildIterator>();
		private IList<ValueBuildIterator> elseRequests = new List<ValueBuildIterator>();

		private IList<AgentProcedure> scripts = new List<AgentProcedure>();

		public BuildIterator( string baseName, ConditionBuilder builder )
		{
			BaseScriptName = baseName;
			rootIterator = this;
			this.builder = builder;
		}

		/// <summary>
		/// A child keeps the default empty BaseScriptName, because CreateScript reads the name only
		/// from the root.
		/// </summary>
		public BuildIterator( BuildIterator root, ConditionBuilder builder )
		{
			rootIterator = root;
			this.builder = builder;
		}

		public virtual ConditionBuilder Builder
		{
			get { return builder; }
			set { builder = value; }
		}

		public IList<ValueBuildIterator> ThenRequests
		{
			get { return thenRequests; }
			set { thenRequests = value; }
		}
		public IList<ValueBuildIterator> ElseRequests
		{
			get { return elseRequests; }
			set { elseRequests = value; }
		}

		public virtual BuildStepType BuildStep
		{
			get { return buildStep; }
			set { buildStep = value; }
		}

		public IList<AgentProcedure> Scripts
		{
			get { return scripts; }
			set { scripts = value; }
		}

		public BuildIterator RootIterator
		{
			get { return rootIterator; }
			set { rootIterator = value; }
		}

		public string BaseScriptName
		{
			get { return baseScriptName; }
			set { baseScriptName = value; }
		}

		public char TestLetter
		{
			get { return testLetter; }
			set { testLetter = value; }
		}

		/// <summary>
		/// Increments and returns the new state, e.g. GoingRight (2) becomes GoingUp (3).
		/// </summary>
		public virtual BuildStepType MoveNext()
		{
			return buildStep = (BuildStepType)(++buildStep);
		}

		public BuildIterator GoLeft()
		{
			BuildIterator p;
			// A node whose Op is Value must be a ConditionTest, or the cast throws
			// InvalidCastException.
			if(  Builder.Left.Op == ConditionBuilder.OperatorType.Value
			)
			{
				p = new ValueBuildIterator( rootIterator, (ConditionTest)Builder.Left);// create a new placeholder
			}
			else
			{
				p = new BuildIterator( rootIterator, Builder.Left);// create a new iterator for this side of the tree
			}
			return p;

		}

		public BuildIterator GoRight()
		{
			BuildIterator p;
			if (Builder.Right.Op == ConditionBuilder.OperatorType.Value)
			{
				p = new ValueBuildIterator(rootIterator, (ConditionTest)Builder.Right);// create a new placeholder
			}
			else
			{
				p = new BuildIterator(rootIterator, Builder.Right);// create a new iterator for this side of the tree
			}
			return p;
		}

		/// <summary>
		/// Example: root base name "Check" with s "A" gives a script named "CheckA", stored on the
		/// root.
		/// </summary>
		public AgentProcedure CreateScript( string s )
		{
			AgentProcedure script = new AgentProcedure( rootIterator.BaseScriptName + s );
			rootIterator.Scripts.Add( script );
			return script;
		}
	}

}
