/*
 * Adds scalar property builders to the install-options part of the TELSAVIAUserSettings query
 * builder, plus a root class that fixes its type argument. Every getter keeps the association path
 * as it is and prefixes the property name with "InstallOptions.". The options are therefore
 * addressed as dotted sub-properties under the current path, with no extra path segment. As in the
 * other Where parts, each read returns a new PropertyQueryBuilder with a null parent and a copy of
 * the current ShouldSkipJoinOnIdEquality flag.
 */
using System;


using NHibernate;
using NHibernate.SqlCommand;
using Expr = NHibernate.Criterion.Expression;

namespace Pridavex.Model.Query
{
    ///<summary>
    /// Extra strongly-typed query functionality for Antivirus Model classes.
    ///</summary>

    public partial class Where
    {
        public partial class Query_TELSAVIAUserSettings<T1> : QueryBuilder<T1>
        {
            public partial class Query_InstallOptions<T4> : QueryBuilder<T4>
            {
                
                /// <summary>
                /// The prefix goes in the name, not the path. From a root builder this is name
                /// "InstallOptions.Antispam" with a null path, unlike the association getters
                /// elsewhere in Where, which append to the path.
                /// </summary>
                public virtual PropertyQueryBuilder<T4> Antispam {
                    get {
                        string path = associationPath;
                        
                        // The prefix is written as a literal in each getter. Renaming the
                        // component would mean editing every one of these strings.
                        PropertyQueryBuilder<T4> builder = new PropertyQueryBuilder<T4>(null, "InstallOptions.Antispam", path);
                        // Copied at read time, so later changes to this builder's flag do not
                        // reach builders already returned.
                        builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                        
                        return builder;
                    }
                }
                public virtual PropertyQueryBuilder<T4> LinkScanner {
                    get {
                        string path = associationPath;
                        
                        PropertyQueryBuilder<T4> builder = new PropertyQueryBuilder<T4>(null, "InstallOptions.LinkScanner", path);
                        builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                        
                        return builder;
                    }
                }
                public virtual PropertyQueryBuilder<T4> SurfShield {
                    get {
                        string path = associationPath;
                        
                        PropertyQueryBuilder<T4> builder = new PropertyQueryBuilder<T4>(null, "InstallOptions.SurfShield", path);
                        builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                        
                        return builder;
                    }
                }
                public virtual PropertyQueryBuilder<T4> WebShield {
                    get {
                        string path = associationPath;
                        
                        PropertyQueryBuilder<T4> builder = new PropertyQueryBuilder<T4>(null, "InstallOptions.WebShield", path);
                        builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                        
                        return builder;
                    }
                }
                public virtual PropertyQueryBuilder<T4> SearchShield {
                    get {
                        string path = associationPath;
                        
                        PropertyQueryBuilder<T4> builder = new PropertyQueryBuilder<T4>(null, "InstallOptions.SearchShield", path);
                        builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                        
                        return builder;
                    }
                }
                public virtual PropertyQueryBuilder<T4> ShellExtension {
                    get {
                        string path = associationPath;
                        
                        PropertyQueryBuilder<T4> builder = new PropertyQueryBuilder<T4>(null, "InstallOptions.ShellExtension", path);
                        builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                        
                        return builder;
                    }
                }
                public virtual PropertyQueryBuilder<T4> IDProtection {
                    get {
                        string path = associationPath;
                        
                        PropertyQueryBuilder<T4> builder = new PropertyQueryBuilder<T4>(null, "InstallOptions.IDProtection", path);
                        builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                        
                        return builder;
                    }
                }
                /// <summary>
                /// Same prefixed-name pattern as Antispam. The name after the dot must match the
                /// component's mapped property.
                /// </summary>
                public virtual PropertyQueryBuilder<T4> ExchangeComponent {
                    get {
                        string path = associationPath;
                        
                        PropertyQueryBuilder<T4> builder = new PropertyQueryBuilder<T4>(null, "InstallOptions.ExchangeComponent", path);
                        builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                        
                        return builder;
                    }
                }
                public virtual PropertyQueryBuilder<T4> SharepointComponent {
                    get {
                        string path = associationPath;
                        
                        PropertyQueryBuilder<T4> builder = new PropertyQueryBuilder<T4>(null, "InstallOptions.SharepointComponent", path);
                        builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                        
                        return builder;
                    }
                }
                /// <summary>
                /// RunScriptBeforeInstall and RunScriptAfterInstall are separate from
                /// PreInstallScriptId and PostInstallScriptId below. Testing a flag together with
                /// its script needs two builders.
                /// </summary>
                public virtual PropertyQueryBuilder<T4> RunScriptBeforeInstall {
                    get {
                        string path = associationPath;
                        
                        PropertyQueryBuilder<T4> builder = new PropertyQueryBuilder<T4>(null, "InstallOptions.RunScriptBeforeInstall", path);
                        builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                        
                        return builder;
                    }
                }
                public virtual PropertyQueryBuilder<T4> RunScriptAfterInstall {
                    get {
                        string path = associationPath;
                        
                        PropertyQueryBuilder<T4> builder = new PropertyQueryBuilder<T4>(null, "InstallOptions.RunScriptAfterInstall", path);
                        builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                        
                        return builder;
                    }
                }
                /// <summary>
                /// Script identifiers are built with PropertyQueryBuilder, not IdQueryBuilder. No
                /// association to a script entity is offered from this builder.
                /// </summary>
                public virtual PropertyQueryBuilder<T4> PreInstallScriptId {
                    get {
                        string path = associationPath;
                        
                        PropertyQueryBuilder<T4> builder = new PropertyQueryBuilder<T4>(null, "InstallOptions.PreInstallScriptId", path);
                        builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                        
                        return builder;
                    }
                }
                public virtual PropertyQueryBuilder<T4> PostInstallScriptId {
                    get {
                        string path = associationPath;
                        
                        PropertyQueryBuilder<T4> builder = new PropertyQueryBuilder<T4>(null, "InstallOptions.PostInstallScriptId", path);
                        builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                        
                        return builder;
                    }
                }
                /// <summary>
                /// Last of the component scalars. Any option added later needs its own getter
                /// following the same "InstallOptions." naming pattern.
                /// </summary>
                public virtual PropertyQueryBuilder<T4> HideAVGInterface {
                    get {
                        string path = associationPath;
                        
                        PropertyQueryBuilder<T4> builder = new PropertyQueryBuilder<T4>(null, "InstallOptions.HideAVGInterface", path);
                        builder.ShouldSkipJoinOnIdEquality = ShouldSkipJoinOnIdEquality;
                        
                        return builder;
                    }
                }
            }
        }
        
        /// <summary>
        /// Closes T1 over TELSAVIAUserSettings so callers can start a query without naming the type
        /// argument. CLSCompliant(false) matches the other generated builders.
        /// </summary>
        [CLSCompliant(false)]
        public class Root_Query_TELSAVIAUserSettings : Pridavex.Model.Query.Where.Query_TELSAVIAUserSettings<Pridavex.Model.Antivirus.Session.TELSAVIAUserSettings>
        {
        }
    }
}
