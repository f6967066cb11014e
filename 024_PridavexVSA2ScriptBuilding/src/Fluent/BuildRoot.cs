/*
 * Gathers subroutine builders and the agent procedures they produce, then turns them into a list
 * of scripts keyed by ID. Callers add subroutines with Sub. Builders use the protected internal
 * helpers to create scripts, reserve ID ranges and register placeholders. ListScripts then
 * generates everything once: it removes placeholders, runs each subroutine's Generate, and gives
 * each ranged script the first free ID in its range. The scriptList dictionary is shared by every
 * step, so an ID taken earlier is skipped when a later script is placed.
 */
using System.Collections.Generic;

namespace Pridavex.VSA2.ScriptBuilding.Fluent
{
	public class BuildRoot
	{
		public CodeBlockBuilder Sub( int id, string name )
		{
			return Sub( id, name, Callback.None );
		}

		public CodeBlockBuilder Sub( int id, string name, Callback callback )
		{
			return Sub( id, name, callback, (Range) null);
		}

		public CodeBlockBuilder Sub( int id, string name, Range reservedRange )
		{
			return Sub( id, name, Callback.None, reservedRange );
		}

		public CodeBlockBuilder Sub( int id, string name, Callback callback, Range reservedRange )
		{
			// Default callback page used when the caller gives none.
			return Sub( id, name, callback, "/AntivirusTab/ScriptCallback.aspx", reservedRange );
		}

		public CodeBlockBuilder Sub( int id, string name, Callback callback, string callbackPage, Range reservedRange )
		{
			Subroutine sub = new Subroutine( this, id, name, callback, callbackPage, reservedRange );
			subs.Add( sub );
			return sub;
		}

		public BuildRoot Validate()
		{
			return this;
		}
		
		public AgentProcedure[] ListScripts()
		{
			// Generation runs only on the first call, so subroutines added afterwards never appear
			// in the result.
			if( ! generated )
			{
				GenerateScripts();
				generated = true;
			}
			return new List<AgentProcedure>(scriptList.Values).ToArray();
		}

		//**** Helper functions for builders

		protected internal int FindNextAvailableIdInRange(Range r)
		{
			// Linear scan from Min: for range 10..12 with 10 and 11 taken, this returns 12; with
			// all three taken it returns -1.
			int min = r.Min;
			while ( min <= r.Max && scriptList.ContainsKey(min)) min++;

			if (min > r.Max) { return -1; }
			return min;
		}

		protected internal void CollapseUniqueIf( int parentId, int subId )
		{
			// Both IDs must already be in scriptList, or the indexer throws.
			AgentProcedure parent = scriptList[parentId];
			AgentProcedure sub = scriptList[subId];

			// The sub takes over the parent's identity and slot and drops out of ranged placement,
			// so it keeps parentId rather than being moved into a range.
			sub.Id = parent.Id;
			sub.Name = parent.Name;
			sub.ScriptCallbackPages.AddAll( parent.ScriptCallbackPages );

			rangedScripts.Remove( sub );

			scriptList[parentId] = sub;
			scriptList.Remove( subId );
		}

		protected internal AgentProcedure CreateScript( int id, string name, Range range, Callback callback, string pageUrl )
		{
			AgentProcedure s = GetScript(id);
			s.Name = name;
			if( callback != Callback.None )
			{
				s.RegisterCallbackPage( callback, pageUrl );
			}
			return s;
		}

		protected internal AgentProcedure GetScript( int id )
		{
			// A missing ID gets a new script named "PLACEHOLDER", so CreateScript on an unused ID
			// also registers it.
			if( scriptList.ContainsKey(id))
			{
				return scriptList[id];
			}
			AgentProcedure s = new AgentProcedure(id, "PLACEHOLDER");
			scriptList.Add( id, s );
			return s;
		}

		protected internal void AddPlaceHolder( string key, PlaceHolder p )
		{
			placeHolders[ key ] = p;
		}

		public CodeBlockBuilder InsertAtHolder( string key )
		{
			// Throws if the key is unknown, which includes every key once generation has cleared
			// the placeholders.
			return placeHolders[key].StepBuilder;
		}

		protected internal Range ReserveScriptIDRange( int min, int max )
		{
			bool newCollapsed = true;
			// Only the first overlapping range is widened: with 10..20 stored, reserving 5..15
			// makes it 5..20, and reserving 15..25 makes it 10..25.
			foreach( Range r in collapsedRanges )
			{
				if( min >= r.Min && max <= r.Max ) // completely contained
				{
					newCollapsed = false;
					break;
				}
				if( r.Min >= min && r.Min <= max ) // min of existing in range
				{
					newCollapsed = false;
					r.Min = min;
					if( max > r.Max ) r.Max = max;
					break;
				}
				if( r.Max >= min && r.Max <= max ) // max of existing in range
				{
					newCollapsed = false;
					r.Max = max;
					break;
				}
			}
			if( newCollapsed )
			{
				collapsedRanges.Add( new Range( min, max ) );
			}
			// The returned range always has the exact requested bounds, separate from the widened
			// collapsed range.
			Range n = new Range( min, max );
			reservedRanges.Add( n );
			return n;
		}

		protected internal void RegisterRangedScript( AgentProcedure agentProcedure, Range range )
		{
			rangedScripts[agentProcedure] = range;
		}

		public IList<Range> CollapsedRanges
		{
			get { return collapsedRanges; }
			set { collapsedRanges = value; }
		}

		//**** Script generation

		private bool generated = false;

		protected void GenerateScripts()
		{
			// Placeholders are removed before any subroutine generates.
			foreach( PlaceHolder p in placeHolders.Values )
			{
				p.RemoveSelf();
			}
			placeHolders.Clear();

			foreach( Subroutine s in subs )
			{
				IList<AgentProcedure> scriptsDone = s.Generate();
			}

			foreach( AgentProcedure a in rangedScripts.Keys )
			{
				Range r = rangedScripts[a];
				// A null range keeps the script's own ID.
				if( r != null )
				{
					int usedId = FindNextAvailableIdInRange( r );
					if (usedId == -1)
					{
						throw new System.Exception( "Could not fit all scripts within the range " + r.Min + " to " + r.Max );
					}
					// The ID is taken at once through scriptList, so the next script in the same
					// range gets the following free ID; three scripts in 1..2 throw on the third.
					a.Id = usedId;
				}
				scriptList[a.Id] = a;
			}
			rangedScripts.Clear();
		}

		private IList<Subroutine> subs = new List<Subroutine>();
		private Dictionary<string, PlaceHolder> placeHolders = new Dictionary<string,PlaceHolder>();
		private Dictionary<int, AgentProcedure> scriptList = new Dictionary<int,AgentProcedure>();
		private Dictionary<AgentProcedure, Range> rangedScripts = new Dictionary<AgentProcedure, Range>();
		private IList<Range> reservedRanges = new List<Range>();
		private IList<Range> collapsedRanges = new List<Range>();

		public void RegisterScript( AgentProcedure agentProcedure, Range range, Callback callback )
		{
			// Drops the procedure from ranged placement and from every key it sits under, then
			// files it by its current Id, replacing any other script with that Id.
			if( rangedScripts.ContainsKey( agentProcedure ))
			{
				rangedScripts.Remove( agentProcedure );
			}
			if( scriptList.ContainsValue( agentProcedure ) )
			{
				List<int> keysToRemove = new List<int>();
				foreach( KeyValuePair<int, AgentProcedure> e in scriptList )
				{
					if( e.Value == agentProcedure)
					{
						keysToRemove.Add( e.Key );
					}
				}
				foreach( int key in keysToRemove )
				{
					scriptList.Remove( key );
				}
			}
			scriptList[agentProcedure.Id] = agentProcedure;
		
		}
	}
}
