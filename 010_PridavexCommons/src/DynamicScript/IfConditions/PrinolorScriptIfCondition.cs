/*
 * Defines script if-conditions that derive from ScriptIfCondition, report their kind through
 * FunctionNumber, and keep their arguments in the inherited Param1, Comparator and CompareToValue
 * members rather than in fields of their own. Constructors turn a null argument into an empty
 * string and pass it through a private property whose setter checks it. A null or empty name
 * therefore throws ArgumentException, except in IfUserIsLoggedIn, where an empty name means any
 * user. Comparator setters limit which ComparatorType values a condition accepts and throw
 * InvalidEnumArgumentException for the rest. ToString builds a readable description from the
 * stored values, using ComparatorString for the test.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace Pridavex.Commons.DynamicScript.IfConditions {
	public class IfApplicationIsRunning : ScriptIfCondition {

		public IfApplicationIsRunning( string applicationName ) {
			// Null is turned into empty first so the setter's Length check can run, which means a
			// null name ends in the ArgumentException rather than a NullReferenceException.
			ApplicationName = string.IsNullOrEmpty(applicationName) ? string.Empty : applicationName;
		}

		public override IfFunctionEnum FunctionNumber {
			get {
				return IfFunctionEnum.ApplicationIsRunning;
			}
		}

		#region External Parameters

		private string ApplicationName {
			get {
				return Param1;
			}
			set {
				if ( value.Length == 0 ) {
					throw new ArgumentException( "IfApplicationIsRunning.Param1 cannot be null or empty!" );
				}
				Param1 = value;
			}
		}

		#endregion

		public override string ToString() {
			return string.Format( "Application is Running: '{0}'", ApplicationName );
		}

	}

	public class IfTestFileInDirectoryPath : ScriptIfCondition {

		public IfTestFileInDirectoryPath( string partialPathFilename, ComparatorType ifTest ) {
			PartialPathFilename = string.IsNullOrEmpty(partialPathFilename) ? string.Empty : partialPathFilename;
			IfTest = ifTest;
			// Only the path and comparator drive this test, so CompareToValue is set to empty
			// instead of taking a caller value.
			CompareToValue = string.Empty;
		}

		public override IfFunctionEnum FunctionNumber {
			get {
				return IfFunctionEnum.TestFileInDirectoryPath;
			}
		}

		#region External Parameters

		private string PartialPathFilename {
			get {
				return Param1;
			}
			set {
				if ( value.Length == 0 ) {
					throw new ArgumentException( "IfTestFileInDirectoryPath.Param1 cannot be null or empty!" );
				}
				Param1 = value;
			}
		}

		private ComparatorType IfTest {
			get {
				return Comparator;
			}
			set {
				var c = value;
				// Any value outside these six, such as ComparatorType.None, throws, so a
				// constructed instance always holds one of them.
				if ( ( c != ComparatorType.Exists ) && ( c != ComparatorType.Absent )
					 && ( c != ComparatorType.Contains ) && ( c != ComparatorType.NotContains )
					 && ( c != ComparatorType.BeginsWith ) && ( c != ComparatorType.EndsWith ) ){
					throw new InvalidEnumArgumentException("IfTestFileInDirectoryPath.Comparator can only accept: ComparatorType.Exists, ComparatorType.Absent, ComparatorType.Contains, ComparatorType.NotContains, ComparatorType.BeginsWith, ComparatorType.EndsWith!");
				}
				Comparator = c;
			}
		}

		#endregion

		public override string ToString() {
			return string.Format( "Test File in Directory Path: '{0}' {1}", PartialPathFilename, ComparatorString(IfTest) );
		}

	}

	public class IfTestRegistryKey : ScriptIfCondition {

		public IfTestRegistryKey( string registryKey, ComparatorType ifTest ) {
			RegistryKey = string.IsNullOrEmpty(registryKey) ? string.Empty : registryKey;
			IfTest = ifTest;
			CompareToValue = string.Empty;
		}

		public override IfFunctionEnum FunctionNumber {
			get {
				return IfFunctionEnum.TestRegistryKey;
			}
		}

		#region External Parameters

		private string RegistryKey {
			get {
				return Param1;
			}
			set {
				if ( value.Length == 0 ) {
					throw new ArgumentException( "IfTestRegistryKey.Param1 cannot be null or empty!" );
				}
				Param1 = value;
			}
		}

		private ComparatorType IfTest {
			get {
				return Comparator;
			}
			set {
				var c = value;
				// A registry key is only tested for presence here, so every comparator other than
				// Exists or Absent throws.
				if ( ( c != ComparatorType.Exists ) && ( c != ComparatorType.Absent ) ) {
					throw new InvalidEnumArgumentException("IfTestRegistryKey.Comparator can only accept ComparatorType.Exists or ComparatorType.Absent!");
				}
				Comparator = c;
			}
		}

		#endregion

		public override string ToString() {
			return string.Format( "Test Registry Key: '{0}' {1}", RegistryKey, ComparatorString(IfTest) );
		}

	}

	public class IfServiceIsRunning : ScriptIfCondition {

		public IfServiceIsRunning( string serviceName ) {
			ServiceName = string.IsNullOrEmpty(serviceName) ? string.Empty : serviceName;
		}

		public override IfFunctionEnum FunctionNumber {
			get {
				return IfFunctionEnum.ServiceIsRunning;
			}
		}

		#region External Parameters

		private string ServiceName {
			get {
				return Param1;
			}
			set {
				if ( value.Length == 0 ) {
					throw new ArgumentException( "IfServiceIsRunning.Param1 cannot be null or empty!" );
				}
				Param1 = value;
			}
		}

		#endregion
		public override string ToString() {
			return string.Format( "Service is Running: '{0}' ", ServiceName );
		}
	}

	public class IfTrue : ScriptIfCondition {

		/// <summary>
		/// Nothing in this class reads this value back; the constructor only stores it in Param1.
		/// </summary>
		private const string DEFAULT_PARAM1 = "1";

		public IfTrue() {
			SetDefaultParam1();
		}

		public override IfFunctionEnum FunctionNumber {
			get {
				return IfFunctionEnum.True;
			}
		}

		private void SetDefaultParam1() {
			Param1 = DEFAULT_PARAM1;
		}

		public override string ToString() {
			return "True (Always)";
		}
	}

	public class IfUserIsLoggedIn : ScriptIfCondition {

		public IfUserIsLoggedIn() {
			UserName = string.Empty;
		}

		public IfUserIsLoggedIn( string userName ) {
			UserName = string.IsNullOrEmpty(userName) ? string.Empty : userName;
		}

		public override IfFunctionEnum FunctionNumber {
			get {
				return IfFunctionEnum.UserIsLoggedIn;
			}
		}

		#region External Parameters
		/// <summary>
		/// Unlike the other name setters, this one has no empty check, and the parameterless
		/// constructor relies on that to store an empty name.
		/// </summary>
		private string UserName {
			get {
				return Param1;
			}
			set {
				Param1 = value;
			}
		}

		#endregion

		public override string ToString() {
			// An empty name is shown as Any User, so new IfUserIsLoggedIn().ToString() gives If
			// User is Logged In: 'Any User'.
			var userName = ( UserName.Length == 0 ? "Any User" : UserName );
			return string.Format( "If User is Logged In: '{0}'", userName );
		}
	}

	public class IfCheckVariable : ScriptIfCondition {

		public IfCheckVariable( string variableName, ComparatorType ifTest, string testValue ) {
			VariableName = string.IsNullOrEmpty(variableName) ? string.Empty : variableName;
			IfTest = ifTest;
			// The test value is stored with null turned into empty, but unlike the variable name
			// it is not rejected when empty.
			CompareToValue = string.IsNullOrEmpty( testValue ) ? string.Empty : testValue;
		}

		public override IfFunctionEnum FunctionNumber {
			get {
				return IfFunctionEnum.CheckVariable;
			}
		}

		#region External Parameters

		private string VariableName {
			get {
				return Param1;
			}
			set {
				if( value.Length == 0 ) {
					throw new ArgumentException( "IfCheckVariable.Param1 cannot be null or empty!" );
				}
                Param1 = value;
			}
		}

		private ComparatorType IfTest {
			get {
				return Comparator;
			}
			set {
				var c = value;
				// Only None is rejected, so every other comparator, including Exists and Absent,
				// is accepted for variables.
				if (c == ComparatorType.None) {
					throw new InvalidEnumArgumentException("IfCheckVariable.Comparator cannot accept ComparatorType.None!");
				}
				Comparator = c;
			}
		}

		#endregion

		public override string ToString() {
			// For variable X and test value 5 this yields Check Variable: 'X' followed by the
			// comparator text and then '5'.
			return string.Format( "Check Variable: '{0}' {1} '{2}'", VariableName, ComparatorString(IfTest) , CompareToValue );
		}

	}

}
