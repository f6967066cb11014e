/*
 * Holds a set of chart display settings as 24 optional strings. Each setting is a private field
 * that starts null, exposed through a virtual property that only reads or writes it. Each property
 * carries an NHibernate Validator Length bound and a protobuf-net member tag, so one object can be
 * length-checked by a validator and written in protobuf form. The Serializable mark also lets
 * field-based serializers copy it.
 */
#region Using Directives

using System;
using NHibernate.Validator.Constraints;
using ProtoBuf;
#endregion

namespace Pridavex.Collector.Monitoring.Model
{
    #region Using Directives

    #endregion

    /// <summary>
    /// The type is marked both Serializable and ProtoContract. protobuf-net reads the properties by
    /// their tags, while a field-based serializer reads the private fields below, so renaming a
    /// field or a property can affect different formats.
    /// </summary>
    [Serializable]
	[ProtoContract]
    public class ChartOptions
    {
        #region Fields

        /// <summary>
        /// Every field starts null and no code here substitutes a default, so readers must expect
        /// null for any option that was never set.
        /// </summary>
        private string _options = null;
        private string _withPeak = null;
        private string _yLegend = null;
        private string _shortLegend = null;
        private string _legend1 = null;
        private string _legend2 = null;
        private string _legend3 = null;
        private string _legend4 = null;
        private string _legend5 = null;
        private string _legendI = null;
        private string _legendO = null;
        private string _icon = null;
        private string _backgroundColor = null;
        private string _unit = null;
        private string _title = null;
        private string _pageTop = null;
        private string _totalUnit = null;
        private string _total = null;
        private string _percentile = null;
        private string _percent = null;
        private string _bbHost = null;
        private string _bbRed = null;
        private string _bbYellow = null;
        private string _bbSvc = null;

        #endregion

        #region Properties

        /// <summary>
        /// Tag numbers 1 to 24 are each used once and identify each value on the protobuf wire.
        /// Changing or reusing a number would make earlier encoded data decode into the wrong
        /// property, so a new setting needs a new number.
        /// </summary>
        [Length(50)] [ProtoMember(1)]
        public virtual string Options
        {
            get { return this._options; }
            set { this._options = value; }
        }

        [Length(50)] [ProtoMember(2)]
        public virtual string WithPeak
        {
            get { return this._withPeak; }
            set { this._withPeak = value; }
        }

        [Length(50)] [ProtoMember(3)]
        public virtual string YLegend
        {
            get { return this._yLegend; }
            set { this._yLegend = value; }
        }

        /// <summary>
        /// ShortLegend has a tighter bound of 20 characters than the 50 used by the other legend
        /// texts. A 21-character value fails validation, though the setter itself accepts it.
        /// </summary>
        [Length(20)] [ProtoMember(4)]
        public virtual string ShortLegend
        {
            get { return this._shortLegend; }
            set { this._shortLegend = value; }
        }

        [Length(50)] [ProtoMember(5)]
        public virtual string Legend1
        {
            get { return this._legend1; }
            set { this._legend1 = value; }
        }

        [Length(50)] [ProtoMember(6)]
        public virtual string Legend2
        {
            get { return this._legend2; }
            set { this._legend2 = value; }
        }

        [Length(50)] [ProtoMember(7)]
        public virtual string Legend3
        {
            get { return this._legend3; }
            set { this._legend3 = value; }
        }

        [Length(50)] [ProtoMember(8)]
        public virtual string Legend4
        {
            get { return this._legend4; }
            set { this._legend4 = value; }
        }

        [Length(50)] [ProtoMember(9)]
        public virtual string Legend5
        {
            get { return this._legend5; }
            set { this._legend5 = value; }
        }

        [Length(50)] [ProtoMember(10)]
        public virtual string LegendI
        {
            get { return this._legendI; }
            set { this._legendI = value; }
        }

        [Length(50)] [ProtoMember(11)]
        public virtual string LegendO
        {
            get { return this._legendO; }
            set { this._legendO = value; }
        }

        [Length(25)] [ProtoMember(12)]
        public virtual string Icon
        {
            get { return this._icon; }
            set { this._icon = value; }
        }

        /// <summary>
        /// BackgroundColor allows at most 10 characters, the smallest bound in the class.
        /// </summary>
        [Length(10)] [ProtoMember(13)]
        public virtual string BackgroundColor
        {
            get { return this._backgroundColor; }
            set { this._backgroundColor = value; }
        }

        [Length(25)] [ProtoMember(14)]
        public virtual string Unit
        {
            get { return this._unit; }
            set { this._unit = value; }
        }

        /// <summary>
        /// Title (100) and PageTop (250) have the largest bounds. The limits are checked only when
        /// a validator runs, not on assignment.
        /// </summary>
        [Length(100)] [ProtoMember(15)]
        public virtual string Title
        {
            get { return this._title; }
            set { this._title = value; }
        }

        [Length(250)] [ProtoMember(16)]
        public virtual string PageTop
        {
            get { return this._pageTop; }
            set { this._pageTop = value; }
        }

        [Length(50)] [ProtoMember(17)]
        public virtual string TotalUnit
        {
            get { return this._totalUnit; }
            set { this._totalUnit = value; }
        }

        [Length(50)] [ProtoMember(18)]
        public virtual string Total
        {
            get { return this._total; }
            set { this._total = value; }
        }

        [Length(25)] [ProtoMember(19)]
        public virtual string Percentile
        {
            get { return this._percentile; }
            set { this._percentile = value; }
        }

        [Length(25)] [ProtoMember(20)]
        public virtual string Percent
        {
            get { return this._percent; }
            set { this._percent = value; }
        }

        /// <summary>
        /// Tags 21 to 24 fix the protobuf identity of these four lower-case properties, each
        /// limited to 25 characters. Code that binds by property name depends on their exact
        /// spelling.
        /// </summary>
        [Length(25)] [ProtoMember(21)]
        public virtual string bbHost
        {
            get { return this._bbHost; }
            set { this._bbHost = value; }
        }

        [Length(25)] [ProtoMember(22)]
        public virtual string bbRed
        {
            get { return this._bbRed; }
            set { this._bbRed = value; }
        }

        [Length(25)] [ProtoMember(23)]
        public virtual string bbYellow
        {
            get { return this._bbYellow; }
            set { this._bbYellow = value; }
        }

        [Length(25)] [ProtoMember(24)]
        public virtual string bbSvc
        {
            get { return this._bbSvc; }
            set { this._bbSvc = value; }
        }

        #endregion
    }
}
