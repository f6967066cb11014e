/*
 * Script action that deletes the registry value named by RegKey and reports itself as
 * ActionTypeEnum.DeleteRegistryValue.
 */
using System;

using Iesi.Collections.Generic;

namespace Pridavex.Model.Scripting
{
    /// <summary>
    /// Object for NHibernate mapped table 'ahTable'.
    /// </summary>
    public class DeleteRegistryValue : ScriptAction
    {

        #region Constructors

        public DeleteRegistryValue() { }

        /// <summary>
        /// Chains to the parameterless constructor before setting RegKey.
        /// </summary>
        public DeleteRegistryValue(string regKey)
            : this ()
        {
            RegKey = regKey;
        }

        #endregion

        #region Public Properties

        public override ActionTypeEnum ActionType
        {
            get { return ActionTypeEnum.DeleteRegistryValue; }
        }

        /// <summary>
        /// Kept in the inherited Param1, so reading or writing either one sees the same value.
        /// </summary>
        public virtual string RegKey
        {
            get { return Param1; }
            set { Param1 = value; }
        }

        #endregion

        #region Utility Methods

        public override string ToString()
        {
            return String.Format("Delete Registry value '{0}'", RegKey);
        }

        #endregion
    }
}
