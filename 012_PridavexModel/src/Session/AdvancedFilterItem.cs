namespace Pridavex.Model.Session
{
    public class AdvancedFilterItem
    {
        private int _Id;
        private int _ColumnId;
        private int _FilterId;
        private string _Filter;

        /// <summary>
        /// Column to filter by
        /// These ids come from ui/ns/reportAlt.asp
        /// </summary>
        public virtual int ColumnId
        {
            get { return _ColumnId; }
            set { _ColumnId = value; }
        }

        /// <summary>
        /// ID of the filter operation
        /// </summary>
        public virtual int FilterId
        {
            get { return _FilterId; }
            set { _FilterId = value; }
        }

        /// <summary>
        /// Value to filter the column by
        /// </summary>
        public virtual string Filter
        {
            get { return _Filter; }
            set { _Filter = value; }
        }

        protected int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        public override bool Equals(object obj)
        {
            if (!(obj is AdvancedFilterItem))
            {
                return false;
            }

            return (obj as AdvancedFilterItem).ColumnId == ColumnId;
        }

        public override int GetHashCode()
        {
            return ColumnId.GetHashCode();
        }

    }
}
