/*
 * Describes a script action that copies a server file to the client. It keeps the target path in
 * Param1 and the source path in Param2, the reverse of the directory action. The
 * TargetPathRelative flag lives in its own field rather than a Param slot and selects which of two
 * action types the action reports.
 */
using System.Xml.Serialization;

namespace Pridavex.Model.Scripting
{
    public class WriteFile : ScriptAction
    {
        public WriteFile() { }

        public WriteFile(string sourcePath, string targetPath)
        {
            SourcePath = sourcePath;
            TargetPath = targetPath;
        }

        public override ActionTypeEnum ActionType
        {
            get { return TargetPathRelative ? 
                ActionTypeEnum.WriteFileInDirectoryPath :
                ActionTypeEnum.WriteFile; }
        }


        private bool _RelativeToDir;

        [XmlAttribute()]
        public virtual bool TargetPathRelative
        {
            get { return _RelativeToDir; }
            set { _RelativeToDir = value; }
        }

        [XmlAttribute()]
        public virtual string TargetPath
        {
            get { return Param1; }
            set { Param1 = value; }
        }

        [XmlAttribute()]
        public virtual string SourcePath
        {
            get { return Param2; }
            set { Param2 = value; }
        }

        public override string ToString()
        {
            return string.Format("Write kserver file '{0}' to client file {1}{2}", SourcePath, TargetPath, ContinueOnFailureString);
        }

    }
}
