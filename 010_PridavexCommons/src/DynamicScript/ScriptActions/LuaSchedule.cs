namespace Pridavex.Commons.DynamicScript.ScriptActions
{
    /// <summary>
    /// Schedules the Lua script of the parent publisher package; all options are passed as one
    /// command-line string in Param1.
    /// </summary>
    public class LuaSchedule : ScriptAction
    {
        /// <param name="cmdLineParams">Applicable only to Lua. 
        ///        First attr is interval name of akPublisherIntervals table-row PK. 
        ///        Second attr is "startnow=1" or "startnow=0" to define whether
        ///        the lua scheule should be processed as of right now--or wait for 
        ///        its next regularly-scheduled time. Remaining params are lua script's 
        ///        own params. (Actual lua script, i.e., publisher file, is designated by 
        ///        publisher pkg parent of the current script.)
        ///        Example: "periodic.Minute startnow=1 u1=5. For more info on lua scheduling, 
        ///        see top of luascripts_cpp/ExecuteLuaScript.cpp. For the PK that preceeds
        ///        the " startnow..." attr, reference table akPublisherIntervals.
        ///        </param>
        public LuaSchedule(string cmdLineParams)
        {
            // These constructors do not pass the OS type or failure flag to the base; Init sets
            // both afterwards, defaulting to all operating systems and to stopping on failure.
            Init(cmdLineParams, OSTypeEnum.AllOperatingSystems, false);
        }

        /// <param name="cmdLineParams">Applicable only to Lua. 
        ///        First attr is interval name of akPublisherIntervals table-row PK. 
        ///        Second attr is "startnow=1" or "startnow=0" to define whether
        ///        the lua scheule should be processed as of right now--or wait for 
        ///        its next regularly-scheduled time. Remaining params are lua script's 
        ///        own params. (Actual lua script, i.e., publisher file, is designated by 
        ///        publisher pkg parent of the current script.)
        ///        Example: "periodic.Minute startnow=1 u1=5. For more info on lua scheduling, 
        ///        see top of luascripts_cpp/ExecuteLuaScript.cpp. For the PK that preceeds
        ///        the " startnow..." attr, reference table akPublisherIntervals.
        ///        </param>
        public LuaSchedule(string cmdLineParams, bool continueOnFailure)
        {
            // This overload defaults to all operating systems.
            Init(cmdLineParams, OSTypeEnum.AllOperatingSystems, continueOnFailure);
        }

        /// <param name="cmdLineParams">Applicable only to Lua. 
        ///        First attr is interval name of akPublisherIntervals table-row PK. 
        ///        Second attr is "startnow=1" or "startnow=0" to define whether
        ///        the lua scheule should be processed as of right now--or wait for 
        ///        its next regularly-scheduled time. Remaining params are lua script's 
        ///        own params. (Actual lua script, i.e., publisher file, is designated by 
        ///        publisher pkg parent of the current script.)
        ///        Example: "periodic.Minute startnow=1 u1=5. For more info on lua scheduling, 
        ///        see top of luascripts_cpp/ExecuteLuaScript.cpp. For the PK that preceeds
        ///        the " startnow..." attr, reference table akPublisherIntervals.
        ///        </param>
        public LuaSchedule(string cmdLineParams, OSTypeEnum osTypeEnum)
        {
            // This overload defaults to stopping on failure.
            Init(cmdLineParams, osTypeEnum, false);
        }

        /// <param name="cmdLineParams">Applicable only to Lua. 
        ///        First attr is interval name of akPublisherIntervals table-row PK. 
        ///        Second attr is "startnow=1" or "startnow=0" to define whether
        ///        the lua scheule should be processed as of right now--or wait for 
        ///        its next regularly-scheduled time. Remaining params are lua script's 
        ///        own params. (Actual lua script, i.e., publisher file, is designated by 
        ///        publisher pkg parent of the current script.)
        ///        Example: "periodic.Minute startnow=1 u1=5. For more info on lua scheduling, 
        ///        see top of luascripts_cpp/ExecuteLuaScript.cpp. For the PK that preceeds
        ///        the " startnow..." attr, reference table akPublisherIntervals.
        ///        </param>
        public LuaSchedule(string cmdLineParams, OSTypeEnum osTypeEnum, bool continueOnFailure)
        {
            Init(cmdLineParams, osTypeEnum, continueOnFailure);
        }

        /// <inheritdoc />
        public override ActionTypeEnum ActionType
        {
            get { return ActionTypeEnum.LuaSchedule; }
        }

        /// <summary>
        /// The setter is the only validation: null, empty or whitespace-only input throws
        /// ArgumentException, and any other input is stored trimmed.
        /// </summary>
        private string CmdLineParams
        {
            get { return Param1; }
            set
            {
                var valueTrim = (string.IsNullOrEmpty(value)) ? string.Empty : value.Trim();
                // The message names Param1, the slot the value is stored in, not the constructor
                // argument.
                if (valueTrim.Length == 0) throw new System.ArgumentException("LuaSchedule.Param1 cannot be null or empty!");
                Param1 = valueTrim;
            }
        }

        /// <inheritdoc />
        public override string ToString()
        {
            return string.Format("Lua schedule: {0}; {1} {2}",CmdLineParams, OSTypeString, ContinueOnFailureString);
        }

        /// <summary>
        /// CmdLineParams is assigned first, so bad input throws before OSType and ContinueOnFailure
        /// are touched.
        /// </summary>
        private void Init(string cmdLineParams, OSTypeEnum osType, bool continueOnFailure)
        {
            CmdLineParams = cmdLineParams;
            OSType = osType;
            ContinueOnFailure = continueOnFailure;
        }
    }
}
