/*
 * Describes a script action that copies a server directory to a client directory, with the source
 * path in Param1 and the target path in Param2. Both path properties are protected, so outside
 * code fills them only through the two-argument constructor. ToString appends the base class's
 * continue-on-failure text.
 */
using System.Xml.Serialization;

namespace Pridavex.Model.Scripting
{
    public class WriteDirectory : ScriptAction
    {
        public WriteDirectory() { }

        public WriteDirectory(string sourcePath, string targetPath) 
        {
            SourcePath = sourcePath;
            TargetPath = targetPath;
        }

        public override ActionTypeEnum ActionType
        {
            get { return ActionTypeEnum.WriteDirectory; }
        }

        [XmlAttribute()]
        protected virtual string SourcePath
        {
            get { return Param1; }
            set { Param1 = value; }
        }

        [XmlAttribute()]
        protected virtual string TargetPath
        {
            get { return Param2; }
            set { Param2 = value; }
        }

        public override string ToString()
        {
            return string.Format("Write kserver directory '{0}' to client directory {1}{2}", 
                SourcePath, TargetPath, ContinueOnFailureString);
        }

    }
}
