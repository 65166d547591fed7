using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using DorsaVo.Common.Interface;

namespace DorsaVo.Common.Tools
{
	/// <summary>
	/// This attribute class is used to mark the classes which contain information
	/// of command line arguemnts. 
	/// NOTE: The property members of this class should be decorated by
	/// <c> CommandLineArgument </c> class.
	/// </summary>
	[AttributeUsage( AttributeTargets.Class )]
	public class ContainsCommandLineArgumentsAttribute : Attribute
	{
	}

	/// <summary>
	/// A custom attribute for the method that is responsible for validating
	/// the command line arguments.
	/// </summary>
	/// <example>
	/// <para>
	/// <see KeyImage="false" file="CommandLineArguments%Example.cs" region="Example" />
	/// </para>
	/// Set the <see cref="Message"/> property to retrieve the error
	/// message in this example.
	/// </example>
	[AttributeUsage( AttributeTargets.Method )]
	public class CommandLineArgumentsValidatorAttribute : Attribute
	{
		/// <summary>
		/// Constructs attribute by the error message.
		/// </summary>
		/// <param name="message">Error message</param>
		public CommandLineArgumentsValidatorAttribute( string message )
		{
			Message = message;
		}

		/// <summary>
		/// Error message to display in case of unsuccessful validation.
		/// </summary>
		public string Message { get; set; }
	}

	/// <summary>
	///     A custom attribute to the property that corresponds to the command line argument.
	///     <remarks>The custom attribute can be used to pass the information about the description of the argument,
	///     default value of the argument and whether the argument is the <b>KeyValue</b> or just a <b>KeyBoolean.</b> </remarks>
	///     <example>
	///         <para>
	///             <see KeyImage="false" file="CommandLineArguments%Example.cs" region="Example" />
	///         </para>
	///     </example>
	/// </summary>
	[AttributeUsage( AttributeTargets.Property )]
	public class CommandLineArgumentAttribute : Attribute
	{
		private string description;
		private string key;
		private string shortKey;
		private CommandLineArgumentType type;

		public CommandLineArgumentAttribute( string key, string description, CommandLineArgumentType type )
			: this( key, type )
		{
			Description = description;
		}

		/// <summary>
		///     A custom attribute to the property that corresponds to the command line argument.
		///     <remarks>The custom attribute can be used to pass the information about the description of the argument,
		///     default value of the argument and whether the argument is the <b>KeyValue</b> or just a <b>KeyBoolean.</b> </remarks>
		///     <example>
		///         <para>
		///             <see KeyImage="false" file="CommandLineArguments%Example.cs" region="Example" />
		///         </para>
		///     </example>
		/// </summary>
		public CommandLineArgumentAttribute( string key, CommandLineArgumentType type )
		{
			Key = key;
			Type = type;
			ShortKey = string.Empty;
			Description = string.Empty;
		}

		public string Description
		{
			get { return description; }
			set { description = value; }
		}

		public string Key
		{
			get
			{
				return key;
			}
			set
			{
				key = value;
			}
		}

		public string ShortKey
		{
			get
			{
				return shortKey;
			}
			set
			{
				shortKey = value;
			}
		}

		public CommandLineArgumentType Type
		{
			get
			{
				return type;
			}

			set
			{
				// Invalid is rejected here. Because the constructors assign Type through this
				// setter, declaring the attribute with Invalid throws when the attribute is
				// created.
				if ( value == CommandLineArgumentType.Invalid )
				{
					InvalidOperationException ex =
						new InvalidOperationException( "Invalid value for the CommandLineArgumentAttribute.Type property." );

					throw ex;
				}
				type = value;
			}
		}
	}

	/// <summary>
	///     Exception thrown when the command line arguements are invalid.
	/// </summary>
	public class CommandLineArgumentException : Exception
	{
		public CommandLineArgumentException( string message )
			: base( message )
		{
		}
	}

	public class CommandLineArguments
	{
		private string commandLine;
		/// <summary>
		/// Keys are upper-cased switch names. Values are the raw text after the separator, or empty
		/// when the switch had none.
		/// </summary>
		private readonly Dictionary<String, String> arguments = new Dictionary<string, string>();

		/// <summary>
		///     Constructor.
		/// </summary>
		public CommandLineArguments( string commandLine, object argumentObject, bool expandEnvironmentVariables )
		{
			this.commandLine = commandLine;
			ExpandEnvironmentVariables = expandEnvironmentVariables;
			// The argument object is optional. When it is null, the command line is only parsed
			// into the dictionary, with no property filling or validation.
			ProcessCommandLineArguments( argumentObject, expandEnvironmentVariables );
		}

		/// <summary>
		///     Construct an arguments and fill it with the arguments from the command line.
		/// </summary>
		public CommandLineArguments( object argumentObject, bool expandEnvironmentVariables )
			: this( StripExecutableFromCommandLine(), argumentObject, expandEnvironmentVariables )
		{
		}

		/// <summary>
		///     No validation or initialization
		/// </summary>
		public CommandLineArguments()
			: this( null, false )
		{
		}

		public bool ExpandEnvironmentVariables { get; set; }

		public static T Parameter<T>( string parameterName, Type commandLineObjectType )
		{
			return Parameter<T>( parameterName, commandLineObjectType, false );
		}

		public static T Parameter<T>( string parameterName, Type commandLineObjectType, bool expandEnvironmentVariables )
		{
			T retValue = default( T );
			// The type needs a public parameterless constructor. The new instance is filled from
			// the current process command line and validated, and any validator failure propagates
			// from here.
			object argObject = Activator.CreateInstance( commandLineObjectType );
			if ( argObject != null )
			{
				// The parser instance is discarded; only its effect on argObject is needed.
				new CommandLineArguments( argObject, expandEnvironmentVariables );
				retValue = ReflectionHelper.GetPropertyValue<T>( argObject, parameterName );
			}
			return retValue;
		}

		public string CommandLine
		{
			get { return commandLine; }
		}

		/// <summary>
		///     Returns the number of case-insensitive switches present on the command line.
		/// </summary>
		public int Count
		{
			get
			{
				return arguments.Count;
			}
		}

		/// <summary>
		///     Convenience function which returns the correctly trimmed commmand line for
		///     use by the command line parser.
		/// </summary>
		public static string GetCommandLine()
		{
			return GetCommandLine( false );
		}

		/// <summary>
		///     Convenience function which returns the correctly trimmed commmand line for
		///     use by the command line parser.
		/// </summary>
		public static string GetCommandLine( bool includeExecutable )
		{
			if ( includeExecutable )
			{
				return Environment.CommandLine.Trim();
			}
			else
			{
				return StripExecutableFromCommandLine();
			}
		}

		public static
			void
			GetHelpText( object argumentObject, List<string> helpText )
		{
			GetHelpText( argumentObject, helpText, false );
		}

		public static
			void
			GetHelpText( Type argumentObjecType, List<string> helpText, bool includeType )
		{
			PropertyInfo[] properties = argumentObjecType.GetProperties();
			foreach ( PropertyInfo property in properties )
			{
				CommandLineArgumentAttribute attribute = ReflectionHelper.GetFirstAttribute<CommandLineArgumentAttribute>( property );
				if ( attribute != null )
				{
					// Example: Key "out", ShortKey "o", Description "Output folder" and
					// includeType give "out(o): Output folder (KeyValue)". Properties without the
					// attribute produce no line.
					string rawText = attribute.Key;
					if ( !string.IsNullOrEmpty( attribute.ShortKey ) )
					{
						rawText = string.Format( "{0}({1})", rawText, attribute.ShortKey );
					}
					if ( !string.IsNullOrEmpty( attribute.Description ) )
					{
						rawText = string.Format( "{0}: {1}", rawText, attribute.Description );
					}
					if ( includeType )
					{
						rawText = string.Format( "{0} ({1})", rawText, attribute.Type );
					}
					helpText.Add( rawText );
				}
			}
		}

		public static
			void
			GetHelpText( Type argumentObjectType, List<string> helpText )
		{
			GetHelpText( argumentObjectType, helpText, false );
		}

		public static
			void
			GetHelpText( object argumentObject, List<string> helpText, bool includeType )
		{
			GuardAgainst.ArgumentIsNull( argumentObject, "argumentObject" );
			Type argObjectType = argumentObject.GetType();
			GetHelpText( argObjectType, helpText, includeType );
		}

		/// <summary>
		///     A case-insensitive check for the existance of a key.
		/// </summary>
		public bool KeyExists( string key )
		{
			// Lookup is case-insensitive because stored names are upper-cased. A null key throws.
			return arguments.ContainsKey( key.ToUpper() );
		}

		/// <summary>
		///     Retrieve the value of the switch if it exists.
		/// </summary>
		public bool TryGetArgumentValue( string key, out string value )
		{
			bool retValue = arguments.TryGetValue( key.ToUpper(), out value );
			// An empty value is returned as null while the result stays true. Callers can then
			// tell a switch given without a value from a switch that is absent (false).
			if ( retValue && string.IsNullOrEmpty( value ) )
			{
				value = null;
			}
			return retValue;
		}

		public bool TryGetAttributeDescription( object argumentObject, string key, out string description )
		{
			description = string.Empty;
			CommandLineArgumentAttribute matchingAttribute = GetCommandLineArgumentAttribute( argumentObject, key );
			if ( matchingAttribute != null )
			{
				description = matchingAttribute.Description;
				return true;
			}
			return false;
		}

		public bool TryGetAttributeShortKey( object argumentObject, string key, out string shortKey )
		{
			shortKey = string.Empty;
			CommandLineArgumentAttribute matchingAttribute = GetCommandLineArgumentAttribute( argumentObject, key );
			if ( matchingAttribute != null )
			{
				shortKey = matchingAttribute.ShortKey;
				return true;
			}
			return false;
		}

		public bool TryGetAttributeType( object argumentObject, string key, out CommandLineArgumentType type )
		{
			type = CommandLineArgumentType.Invalid;
			CommandLineArgumentAttribute matchingAttribute = GetCommandLineArgumentAttribute( argumentObject, key );
			if ( matchingAttribute != null )
			{
				type = matchingAttribute.Type;
				return true;
			}
			return false;
		}

		private CommandLineArgumentAttribute GetCommandLineArgumentAttribute( object argumentObject, string key )
		{
			Type argObjectType = argumentObject.GetType();
			PropertyInfo[] properties = argObjectType.GetProperties();
			foreach ( PropertyInfo property in properties )
			{
				CommandLineArgumentAttribute attribute = ReflectionHelper.GetFirstAttribute<CommandLineArgumentAttribute>( property );
				// Only the long Key is compared, ignoring case, so a short key never matches here.
				// The first matching property is returned.
				if ( ( attribute != null ) &&
					 ( string.Compare( attribute.Key, key, true ) == 0 ) )
				{
					return attribute;
				}
			}
			return null;
		}

		public Dictionary<string, object> GetArguments( object argumentObject )
		{
			Dictionary<String, Object> retValue = new Dictionary<string, object>();
			if ( argumentObject != null )
			{
				if ( !ObjectContainsCommandLineArguments( argumentObject ) )
				{
					ArgumentException ex = new ArgumentException( @"The argObject parameter must be decorated with the ContainsCommandLineArgumentsAttribute attribute.", "argumentObject" );

					throw ex;
				}

				Type argObjectType = argumentObject.GetType();
				PropertyInfo[] properties = argObjectType.GetProperties();

				// Get the properties of the object so we can start going through 
				// them.
				foreach ( PropertyInfo property in properties )
				{
					// Get the first attribute for each of the properties in the
					// object. 
					CommandLineArgumentAttribute attribute = ReflectionHelper.GetFirstAttribute<CommandLineArgumentAttribute>( property );
					if ( attribute != null )
					{
						String key = string.Empty;
						String tmpKey = attribute.Key.ToUpper();
						String shortKey = string.Empty;

						if ( !string.IsNullOrEmpty( attribute.ShortKey ) )
						{
							shortKey = attribute.ShortKey.ToUpper();
						}

						CommandLineArgumentType argumentType = attribute.Type;

						// The same lookup as in InitializeArgumentObject: the long key wins over
						// the short key. Each result is keyed by whichever upper-cased form was
						// found.
						if ( arguments.ContainsKey( tmpKey ) )
						{
							key = tmpKey;
						}
						else if ( !string.IsNullOrEmpty( shortKey ) )
						{
							if ( arguments.ContainsKey( shortKey ) )
							{
								key = shortKey;
							}
						}

						if ( key != string.Empty )
						{
							// This reads the property's current value rather than the raw command
							// line text. It therefore shows what InitializeArgumentObject stored,
							// or the property's own default if conversion failed.
							object currentValue = property.GetValue( argumentObject, null );
							retValue.Add( key, currentValue );
						}
					}
				}
			}
			return retValue;
		}

		private void InitializeArgumentObject( object argumentObject )
		{
			if ( argumentObject != null )
			{
				// A non-null object must carry ContainsCommandLineArgumentsAttribute. A null
				// object skips filling, so the parameterless constructor only parses the command
				// line.
				if ( !ObjectContainsCommandLineArguments( argumentObject ) )
				{
					ArgumentException ex =
						new ArgumentException( @"The argObject parameter must be decorated with the ContainsCommandLineArgumentsAttribute attribute.", "argumentObject" );

					throw ex;
				}

				Type argObjectType = argumentObject.GetType();
				PropertyInfo[] properties = argObjectType.GetProperties();

				// Get the properties of the object so we can start going through 
				// them.
				foreach ( PropertyInfo property in properties )
				{
					// Get the first attribute for each of the properties in the
					// object. 
					CommandLineArgumentAttribute attribute = ReflectionHelper.GetFirstAttribute<CommandLineArgumentAttribute>( property );
					if ( attribute != null )
					{
						String key = string.Empty;
						String tmpKey = attribute.Key.ToUpper();
						String shortKey = string.Empty;
						if ( !string.IsNullOrEmpty( attribute.ShortKey ) )
						{
							shortKey = attribute.ShortKey.ToUpper();
						}
						CommandLineArgumentType argumentType = attribute.Type;

						// The long key takes precedence. If both the long and the short form
						// appear, only the long form's value is applied.
						if ( arguments.ContainsKey( tmpKey ) )
						{
							key = tmpKey;
						}
						else if ( !string.IsNullOrEmpty( shortKey ) )
						{
							if ( arguments.ContainsKey( shortKey ) )
							{
								key = shortKey;
							}
						}

						if ( key != string.Empty )
						{
							string stringValue;
							if ( arguments.TryGetValue( key, out stringValue ) )
							{
								SetPropertyValue( argumentObject, property, argumentType, stringValue );
							}
						}
					}
				}
			}
		}

		private static bool ObjectContainsCommandLineArguments( object argumentObject )
		{
			// The attribute may also come from a base class, because inherited attributes are
			// included.
			return argumentObject.GetType().IsDefined( typeof( ContainsCommandLineArgumentsAttribute ), true );
		}

		/// <summary>
		///     Parses the commandline saved in the class member parts.
		/// </summary>
		private void ParseArgumentsIntoDictionary()
		{
			// Looking for switches.
			Regex regEx = new Regex( @"(^|\s)/\s*(?<name>[\?\w]+)(([:=])(?<value>("".+?""|[^\s]+))?|([ ])(?<value>("".+?""|[^\s/][^\s]*)))?",
									 RegexOptions.Compiled | RegexOptions.CultureInvariant | RegexOptions.IgnorePatternWhitespace |
									 RegexOptions.IgnoreCase );
			// A switch begins with '/' at the start of the text or after whitespace, and its name
			// is word characters or '?'. An optional value follows ':' or '=', or a space when it does
			// not start with '/'. It is
			// either a double-quoted run, which keeps its quotes, or the next run of
			// non-whitespace. Example: "/out:c:\temp /V" gives OUT = "c:\temp" and V = "".
			MatchCollection matches = regEx.Matches( commandLine );
			foreach ( Match match in matches )
			{
				// Only non-empty matches are recorded.
				if ( !string.IsNullOrEmpty( match.ToString() ) )
				{
					// Names are stored upper-cased, so every lookup in this class upper-cases its
					// key first. When a switch is repeated, the first occurrence wins and later
					// ones are ignored.
					if ( !arguments.ContainsKey( match.Groups[@"name"].Value.ToUpper() ) )
					{
						arguments.Add( match.Groups[@"name"].Value.ToUpper(), match.Groups[@"value"].Value );
					}
				}
			}
		}

		private void ProcessCommandLineArguments( object argumentObject, bool expandEnvironmentVariables )
		{
			if ( expandEnvironmentVariables )
			{
				// Expansion happens before parsing, so %VARIABLE% references in both switch names
				// and values are replaced before the regex sees them.
				commandLine = Environment.ExpandEnvironmentVariables( commandLine );
			}
			// The order matters. The dictionary must exist before properties are filled, and
			// validator methods run last so they see the filled property values.
			ParseArgumentsIntoDictionary();
			InitializeArgumentObject( argumentObject );
			ValidateArguments( argumentObject );
		}

		private void SetPropertyValue( object argumentObject, PropertyInfo propertyInfo,
									   CommandLineArgumentType argumentType, string stringValue )
		{
			switch ( argumentType )
			{
				// A bare switch sets the property to true. A value is parsed with bool.TryParse,
				// so only "true" or "false" in any case is accepted. Any other value leaves the
				// property unchanged without an error.
				case CommandLineArgumentType.KeyBoolean:
					if ( !string.IsNullOrEmpty( stringValue ) )
					{
						bool boolValue;
						if ( bool.TryParse( stringValue, out boolValue ) )
						{
							propertyInfo.SetValue( argumentObject, boolValue, null );
						}
					}
					else
					{
						propertyInfo.SetValue( argumentObject, true, null );
					}
					break;

				case CommandLineArgumentType.KeyValue:
					object propertyValue;
					if ( ConverterHelper.Convert( typeof( string ), stringValue, propertyInfo.PropertyType, out propertyValue ) )
					{
						propertyInfo.SetValue( argumentObject, propertyValue, null );
					}
					else
					{
						// A value that cannot be converted is logged and the property keeps its
						// previous value; parsing carries on with the other properties.
						EventBroker.Log("Unable to create an instance of that type.", LoggerLevel.Error);
                    }
					break;
			}
		}

		/// <summary>
		///     The command line has an explicit EXE on the command line even if the user
		///     didn't specify it.  This function removes the executable from the
		///     command line and returns it.
		/// </summary>
		private static
			string
			StripExecutableFromCommandLine()
		{
			string fullCmdLine = Environment.CommandLine.Trim();
			string[] args = Environment.GetCommandLineArgs();
			string exe = args[0];
			int beginArgIndex = exe.Length;
			if ( fullCmdLine.StartsWith( "\"" ) )
			{
				// For "\"C:\app.exe\" /x", args[0] is C:\app.exe (10 characters). Adding 2 for the
				// quotes gives index 12, leaving "/x" after trimming. This relies on args[0]
				// matching the command line text apart from the quotes.
				beginArgIndex += 2; // advance past the two handling the leading and trailing quotes
			}
			return fullCmdLine.Substring( beginArgIndex ).Trim();
		}

		private void ValidateArguments( object argumentObject )
		{
			if ( argumentObject == null )
			{
				return;
			}

			// Only public methods are searched. A marked method must take no parameters and return
			// bool, otherwise parsing fails with an exception. The first one that returns false
			// throws with that attribute's Message.
			MethodInfo[] methods = argumentObject.GetType().GetMethods();
			foreach ( MethodInfo method in methods )
			{
				CommandLineArgumentsValidatorAttribute attribute =
					ReflectionHelper.GetFirstAttribute<CommandLineArgumentsValidatorAttribute>( method );
				if ( attribute != null )
				{
					ParameterInfo[] parameters = method.GetParameters();
					if ( ( method.ReturnType == typeof( bool ) ) && ( parameters.Length == 0 ) )
					{
						bool result = (bool)method.Invoke( argumentObject, null );
						if ( !result )
						{
							throw new CommandLineArgumentException( attribute.Message );
						}
					}
					else
					{
						CommandLineArgumentException ex =
							new CommandLineArgumentException( "CommandLineArgumentsValidator method should be" +
															  " a parameter less method that should return a bool value." );
						throw ex;
					}
				}
			}
		}
	}
}
