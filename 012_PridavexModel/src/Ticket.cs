/*
 * Holds a ticket's fields and its list of descriptions as plain virtual properties with no logic,
 * so a subclass can override any accessor.
 */
using System.Collections.Generic;

namespace Pridavex.Model
{
    public class Ticket
    {
        //Member variables
        private int _Id;
        private string _Summary;
        private string _EmailAddr;
        private string _Creator;
        private System.DateTime _DueDate;
        /// <summary>
        /// Unset DateTime fields hold DateTime.MinValue.
        /// </summary>
        private System.DateTime _LastNoteTime;

        /// <summary>
        /// Not created here: TicketDescriptions stays null until assigned, unlike the lazily
        /// created lists in Script.
        /// </summary>
        private IList<TicketDescription> _TicketDescriptions;


        //Accessors and mutators
        public virtual int Id
        {
            get { return _Id; }
            set { this._Id = value; }
        }

        public virtual string Summary
        {
            get { return _Summary; }
            set { this._Summary = value; }
        }

        public virtual string EmailAddr
        {
            get { return this._EmailAddr; }
            set { this._EmailAddr = value; }
        }

        public virtual string Creator
        {
            get { return this._Creator; }
            set { this._Creator = value; }
        }

        public virtual System.DateTime DueDate
        {
            get { return this._DueDate; }
            set { this._DueDate = value; }
        }

        /// <summary>
        ///Last Note's Time
        ///</summary>
        public virtual System.DateTime LastNoteTime
        {
            get { return this._LastNoteTime; }
            set { this._LastNoteTime = value; }
        }

        public virtual IList<TicketDescription> TicketDescriptions
        {
            get
            {
                // Returns the stored list itself, so changes made through it affect this ticket.
                return this._TicketDescriptions;
            }
            set { this._TicketDescriptions = value; }
        }

    }
}
