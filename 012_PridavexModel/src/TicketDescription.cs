/*
 * Stores one note on a ticket, with its agent, author, time and text, and defines equality so
 * notes can be kept in sets. Two notes are equal when their Agent, Author and NoteTime match. The
 * text, the ticket and the AdminOnly value play no part, and the hash code is built from the same
 * three values.
 */
using System;
namespace Pridavex.Model {
    public class TicketDescription {
        //Member variables
        private Agent _Agent;
        private String _Author;
        private System.DateTime _NoteTime;
        private String _Description;
        private Ticket _Ticket; //Every description has an associated ticket; many

        //~ descriptions to 1 ticket
        private int _AdminOnly = 0; //With GetHashCode and Equals, we create set.

        //Accessors and mutators
        public virtual Agent Agent {
            get {
                return this._Agent;
            }
            set {
                this._Agent = value;
            }
        }

        public virtual String Author {
            get {
                return this._Author;
            }
            set {
                this._Author = value;
            }
        }

        public virtual System.DateTime NoteTime {
            get {
                return this._NoteTime;
            }
            set {
                this._NoteTime = value;
            }
        }

        public virtual String Description {
            get {
                return this._Description;
            }
            set {
                this._Description = value;
            }
        }

        public virtual Ticket Ticket {
            get {
                return this._Ticket;
            }
            set {
                this._Ticket = value;
            }
        }

        public virtual int AdminOnly {
            get {
                return this._AdminOnly;
            }
            set {
                this._AdminOnly = value;
            }
        }


        //Override Object.Equals
        public override bool Equals(object obj) {
            if (obj is TicketDescription) {
                TicketDescription other = (obj as TicketDescription);
                // Agent is compared with ==, while Author and NoteTime are compared by value.
                return (((other.Agent == null) && (this.Agent == null)) || (other.Agent == this.Agent)) && (((other.Author == null) && (this.Author == null)) || other.Author == Author) && (((other.NoteTime == null) && (this.NoteTime == null)) || other.NoteTime == NoteTime);
            }
            return false;
        }
        //Override Object.GetHashCode
        public override int GetHashCode() {
            // Concatenates the string forms of the three compared values and hashes the result; a
            // null Agent or Author adds an empty string.
            return (Agent + Author + NoteTime).GetHashCode();
        }

        override public string ToString() {
            // Shows the ticket's string form, then the author and the note time.
            return Ticket + " | " + Author + ": " + NoteTime;
        }

    }//End Class

}//End Namespace
