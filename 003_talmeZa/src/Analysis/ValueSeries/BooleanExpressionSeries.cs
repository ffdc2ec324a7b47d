/*
 * Turns a text boolean expression over price series into a boolean series by generating, compiling
 * and instantiating a C# subclass at runtime. Compile builds a CodeDOM unit whose class derives
 * from this object's runtime type and overrides CalculateValue with the rewritten expression, and
 * it keeps the resulting instance in Compiled. Reading an index sets Compiled's Limiter to the
 * index plus this series' own Limiter and calls its CalculateValue, which reads CurrentContext on
 * that instance. For this reason SetRealBar must give both objects a context before values are
 * read. BooleanExpressionConverter lets TypeConverter-based tools convert between the series and
 * its expression string.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Collections.Generic;
using System.CodeDom;
using System.CodeDom.Compiler;
using melretix;
using melretix.Serialization;
using melretix.Compilation;
using Microsoft.CSharp;
using System.Security;
using System.IO;
using talmeZa.Data;

namespace talmeZa.Analysis.ValueSeries
{
	/// <summary>
	/// The converter attribute makes the expression string the series' text form wherever
	/// TypeConverter lookup is used.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[TypeConverter(typeof(BooleanExpressionConverter))]
	[CustomSerializable("{973CDDE6-C40E-4A48-AC04-54D58E860745}")]
	public class BooleanExpressionSeries : BooleanSeries, ICustomSerializable, IBooleanExpressionSeriesModifier, ISeriesLimiter
	{
		#region protected fields

		protected AnalysisContext CurrentContext;

		#endregion

		int ISeriesLimiter.CurrentLimiter
		{
			get
			{
				return Limiter;
			}
			set
			{
				// RealCount includes the current Limiter. Example: 100 Open values and a Limiter
				// of 5 accept any new value from 0 to 105.
				if( value < 0 || value > RealCount )
					throw new ArgumentOutOfRangeException( "CurrentLimiter", value, "CurrentLimiter must be positive and less then values count + 1." );

				Limiter = value;
			}
		}

		#region private fields

		string _compiled_expression;
		string _expression;
		#endregion

		#region protected fields

		/// <summary>
		/// Instance of the generated subclass. It stays null until a compile succeeds, and IsValid
		/// reports on that.
		/// </summary>
		protected BooleanExpressionSeries Compiled = null;
		protected int Limiter;

		#endregion

		#region public static fields

		/// <summary>
		/// Static and shared by every expression. Compile creates them lazily when they are still
		/// null, so values set beforehand are used instead.
		/// </summary>
		public static CodeDomProvider CodeDomProvider;
		public static string CompilerOptions;

		#endregion

		void internal_construct()
		{
		}

		bool _initialize_data_field = true;
		internal BooleanExpressionSeries( bool initializeDataField )
		{
			_initialize_data_field = initializeDataField;
			internal_construct();
		}
		
		/// <summary>
		/// The generated class's constructor has no explicit base call, so it chains to this one.
		/// Passing a null expression keeps the compiled instance from compiling again.
		/// </summary>
		protected BooleanExpressionSeries()
			: this( (string)null )
		{}

		public BooleanExpressionSeries( string expression )
			: this( true )
		{
			UpdateExpression( expression );
		}
		
		/// <summary>
		/// This constructor does not chain to another, so it reads the expression and compiles it
		/// directly. A failed compile is not reported here and leaves Compiled null.
		/// </summary>
		public BooleanExpressionSeries( Serializer serializer )
		{
			Serialize( serializer );
			if( _expression != null )
				Compile();
		}

		#region public methods

		public void Serialize( Serializer serializer )
		{
			serializer.StartElement( "BooleanExpressionSeries" );
			_expression = serializer.DataElement( "Expression", _expression );
			serializer.EndElement();
		}

		/// <summary>
		/// False here, while the generated subclass overrides it to return true, so a compiled
		/// instance can be told apart from its host.
		/// </summary>
		protected virtual bool IsCompiled
		{
			get
			{
				return false;
			}
		}

		public bool Compile()
		{
			if( _compiled_expression == null ||
				string.Compare( _compiled_expression, _expression ) != 0 )
			{
				initialize_code_dom_provider();

				string name_space = "talmeZa.Analysis.ValueSeries";

				// A fresh GUID in "N" format, 32 hex digits with no hyphens, gives each compile a
				// distinct class name, so repeated compiles in one process do not collide.
				string class_name = "Expression_" + Guid.NewGuid().ToString( "N" );
				string full_type_name = name_space + "." + class_name;

				CodeCompileUnit compileUnit = new CodeCompileUnit();
				string base_directory = AppDomain.CurrentDomain.BaseDirectory;

				compileUnit.AssemblyCustomAttributes.Add( new CodeAttributeDeclaration( "melretix.Compilation.CompilationHostVersion",
					new CodeAttributeArgument( new CodePrimitiveExpression( "1.0" ) ) ) );

				CodeNamespace ns = new CodeNamespace( name_space );
				compileUnit.Namespaces.Add( ns );
				ns.Imports.Add( new CodeNamespaceImport( "System" ) );

				CodeTypeDeclaration type = new CodeTypeDeclaration( class_name );

				ns.Types.Add( type );
				type.TypeAttributes |= TypeAttributes.Public;
				type.CustomAttributes.Add( new CodeAttributeDeclaration( "System.Diagnostics.DebuggerStepThroughAttribute" ) );
				// GetType() is the runtime type, so a subclass of this series produces generated
				// code derived from that subclass.
				type.BaseTypes.Add( GetType() );

				CodeConstructor constructor = new CodeConstructor();
				type.Members.Add( constructor );
				constructor.CustomAttributes.Add( new CodeAttributeDeclaration( "System.Diagnostics.DebuggerHiddenAttribute" ) );
				constructor.Attributes = MemberAttributes.Public;

				CodeMemberProperty property_value = new CodeMemberProperty();
				type.Members.Add( property_value );
				property_value.CustomAttributes.Add( new CodeAttributeDeclaration( "System.Diagnostics.DebuggerHiddenAttribute" ) );
				property_value.Type = new CodeTypeReference( typeof( bool ) );
				property_value.Name = "IsCompiled";
				property_value.GetStatements.Add( new CodeMethodReturnStatement( new CodePrimitiveExpression( true ) ) );
				property_value.Attributes = MemberAttributes.Family | MemberAttributes.Override;

				CodeMemberMethod method = new CodeMemberMethod();
				type.Members.Add( method );
				method.CustomAttributes.Add( new CodeAttributeDeclaration( "System.Diagnostics.DebuggerHiddenAttribute" ) );
				method.Name = "CalculateValue";
				method.ReturnType = new CodeTypeReference( Type );
				method.Attributes = MemberAttributes.Family | MemberAttributes.Override;
				// The rewritten expression is inserted as a raw snippet, so any text it contains
				// must be valid C# in a return statement of type bool.
				method.Statements.Add( new CodeMethodReturnStatement( new CodeSnippetExpression( preprocess_expression_code( _expression ) ) ) );

				CompilerParameters compiler_parameters = new CompilerParameters();
				compiler_parameters.CompilerOptions = CompilerOptions;
				compiler_parameters.GenerateExecutable = false;
				compiler_parameters.GenerateInMemory = true;
				compiler_parameters.IncludeDebugInformation = false;
				compiler_parameters.ReferencedAssemblies.Add( "mscorlib.dll" );
				compiler_parameters.ReferencedAssemblies.Add( "System.dll" );
				// The two library assemblies are expected next to the application in its base
				// directory.
				compiler_parameters.ReferencedAssemblies.Add( base_directory + "melretix_dotNet_Library.dll" );
				compiler_parameters.ReferencedAssemblies.Add( base_directory + "talmeZa.dll" );

				System.Text.StringBuilder source_string_buffer = new System.Text.StringBuilder();
				StringWriter source_string_writer = new StringWriter( source_string_buffer );
				CodeGeneratorOptions source_string_generator_options = new CodeGeneratorOptions();
				source_string_generator_options.ElseOnClosing = false;
				source_string_generator_options.BlankLinesBetweenMembers = false;
				source_string_generator_options.BracingStyle = "C";

				try
				{
					// Any exception while turning the unit into source text makes Compile return
					// false before compiling.
					CodeDomProvider.CreateGenerator().GenerateCodeFromCompileUnit( compileUnit, source_string_writer, source_string_generator_options );
				}
				catch
				{
					return false;
				}

				CompilerResults compiler_results;
				try
				{
					compiler_results = CodeDomProvider.CompileAssemblyFromDom( compiler_parameters, compileUnit );
				}
				catch
				{
					return false;
				}

				// On compiler errors Compiled keeps its previous value.
				if( compiler_results.Errors.HasErrors )
				{
					return false;
				}

				try
				{
					// CreateInstance runs the public generated constructor. A failed cast or
					// construction makes Compile return false.
					Compiled = (BooleanExpressionSeries)compiler_results.CompiledAssembly.CreateInstance( full_type_name );
					return true;
				}
				catch
				{
					return false;
				}
			}
			else
				return true;
		}

		Type Type
		{
			get
			{
				return typeof(bool);
			}
		}

		#endregion

		#region overrides

		public override string ToString()
		{
			return _expression;
		}

		#endregion

		#region private methods

		/// <summary>
		/// Bare names read the value at Limiter, and bracketed names read at Limiter plus the given
		/// offset. Trace of "Close &gt; Open[1]": spaces removed and names shortened give
		/// "C&gt;O[1]". The indexed O becomes "S1[", which expands to "A.S1[M+1]". The bare C
		/// becomes "A.S4[M]". The S names become full names, M becomes Limiter and A becomes
		/// CurrentContext, giving
		/// "CurrentContext.Close[Limiter]&gt;CurrentContext.Open[Limiter+1]".
		/// </summary>
		string preprocess_expression_code( string expressionCode )
		{
			expressionCode = expressionCode.Replace( " ", "" );
			expressionCode = expressionCode.Replace( "Open", "O" );
			expressionCode = expressionCode.Replace( "High", "H" );
			expressionCode = expressionCode.Replace( "Low", "L" );
			expressionCode = expressionCode.Replace( "Close", "C" );
			expressionCode = expressionCode.Replace( "Volume", "V" );

			// Each pair of calls leaves indexed uses as S1 to S5 and bare uses as single letters,
			// so the replacements below can tell them apart.
			distinguish_series_and_values( ref expressionCode, "S1", "S1", "O" );
			distinguish_series_and_values( ref expressionCode, "O", "S1", "O" );

			distinguish_series_and_values( ref expressionCode, "S2", "S2", "H" );
			distinguish_series_and_values( ref expressionCode, "H", "S2", "H" );

			distinguish_series_and_values( ref expressionCode, "S3", "S3", "L" );
			distinguish_series_and_values( ref expressionCode, "L", "S3", "L" );

			distinguish_series_and_values( ref expressionCode, "S4", "S4", "C" );
			distinguish_series_and_values( ref expressionCode, "C", "S4", "C" );

			distinguish_series_and_values( ref expressionCode, "S5", "S5", "V" );
			distinguish_series_and_values( ref expressionCode, "V", "S5", "V" );

			expressionCode = expressionCode.Replace( "S1[", "A.S1[M+" );
			expressionCode = expressionCode.Replace( "O", "A.S1[M]" );

			expressionCode = expressionCode.Replace( "S2[", "A.S2[M+" );
			expressionCode = expressionCode.Replace( "H", "A.S2[M]" );

			expressionCode = expressionCode.Replace( "S3[", "A.S3[M+" );
			expressionCode = expressionCode.Replace( "L", "A.S3[M]" );

			expressionCode = expressionCode.Replace( "S4[", "A.S4[M+" );
			expressionCode = expressionCode.Replace( "C", "A.S4[M]" );

			expressionCode = expressionCode.Replace( "S5[", "A.S5[M+" );
			expressionCode = expressionCode.Replace( "V", "A.S5[M]" );

			// These drop the context prefix after a closing bracket, so a member access stays on
			// its owner. For example, "Data[1].Close" becomes
			// "CurrentContext.Data[1].Close[Limiter]".
			expressionCode = expressionCode.Replace( "].A.S1[M+", "].S1[M+" );
			expressionCode = expressionCode.Replace( "].A.S1[M]", "].S1[M]" );

			expressionCode = expressionCode.Replace( "].A.S2[M+", "].S2[M+" );
			expressionCode = expressionCode.Replace( "].A.S2[M]", "].S2[M]" );

			expressionCode = expressionCode.Replace( "].A.S3[M+", "].S3[M+" );
			expressionCode = expressionCode.Replace( "].A.S3[M]", "].S3[M]" );

			expressionCode = expressionCode.Replace( "].A.S4[M+", "].S4[M+" );
			expressionCode = expressionCode.Replace( "].A.S4[M]", "].S4[M]" );

			expressionCode = expressionCode.Replace( "].A.S5[M+", "].S5[M+" );
			expressionCode = expressionCode.Replace( "].A.S5[M]", "].S5[M]" );

			expressionCode = expressionCode.Replace( "Data[", "A.Data[" );
			expressionCode = expressionCode.Replace( "S1", "Open" );
			expressionCode = expressionCode.Replace( "S2", "High" );
			expressionCode = expressionCode.Replace( "S3", "Low" );
			expressionCode = expressionCode.Replace( "S4", "Close" );
			expressionCode = expressionCode.Replace( "S5", "Volume" );
			expressionCode = expressionCode.Replace( "M", "Limiter" );
			expressionCode = expressionCode.Replace( "A", "CurrentContext" );

			return expressionCode;
		}

		/// <summary>
		/// For each match of seriesName, a one-letter name followed by '[' becomes the full name,
		/// and a longer name not followed by '[' becomes the short letter. A match at the very end
		/// of the string is left as it is. Example: "S1&gt;O[2]" with the two calls for Open gives
		/// "O&gt;S1[2]".
		/// </summary>
		static void distinguish_series_and_values( ref string expressionCode, string seriesName, string seriesFullName, string seriesShortName )
		{
			int pos = -1;
			// The search resumes one character past the last match. Because a replacement changes
			// the string's length, it rereads the string each time.
			while( ( pos = expressionCode.IndexOf( seriesName, pos + 1 ) ) >= 0 )
			{
				int set_pos = pos + seriesName.Length;
				if( set_pos < expressionCode.Length )
				{
					bool is_series = expressionCode[ set_pos ] == '[';
					if( is_series )
					{
						if( seriesName.Length == 1 )
							expressionCode = expressionCode.Remove( pos, seriesName.Length ).Insert( pos, seriesFullName );
					}
					else if( !is_series && seriesName.Length > 1 )
						expressionCode = expressionCode.Remove( pos, seriesName.Length ).Insert( pos, seriesShortName );
				}
			}
		}

		#endregion

		#region internal methods

		internal void Initialize( AnalysisContext context )
		{
			CurrentContext = context;
		}

		internal void SetCurrentLimiter( int limiter )
		{
			Limiter = limiter;
		}

		#endregion

		#region protected methods

		protected void SetAnalysisContext( AnalysisContext context )
		{
			Initialize( context );
		}

		#endregion

		#region virtual public methods

		/// <summary>
		/// Both objects need the context: Count and RealCount read it on this object, and the
		/// generated CalculateValue reads it on Compiled.
		/// </summary>
		public void SetRealBar( int realBar, AnalysisContext context )
		{
			Compiled.SetAnalysisContext( context );
			Initialize( context );
		}

		#endregion
		#region interface IBooleanExpressionSeriesModifier implementation

		string IBooleanExpressionSeriesModifier.Expression
		{
			get
			{
				return _expression;
			}
			set
			{
				_expression = value;
			}
		}

		bool IBooleanExpressionSeriesModifier.IsValid
		{
			get
			{
				return Compiled != null;
			}
		}

		#endregion

		#region private methods

		void initialize_code_dom_provider()
		{
			if( CodeDomProvider == null )
				CodeDomProvider = new CSharpCodeProvider( new Dictionary<string, string>() { { "CompilerVersion", "v3.5" } } );

			if( CompilerOptions == null )
				CompilerOptions = "/optimize";
		}

		#endregion

		#region ValueSeries Implementation

			#region protected Methods

			protected override void AddNewValue()
			{
			}

			#endregion

			#region overriden Properties

			#region read only Properties

			public override int Count
			{
				get
				{
					// Count follows the Open series of the current context, so CurrentContext must
					// be set before it is read.
					return CurrentContext.Open.Count;
				}
			}

			public override int RealCount
			{
				get
				{
					return CurrentContext.Open.Count + Limiter;
				}
			}

			#endregion

			#region read write Properties

			public override bool this[ int index ]
			{
				get
				{
					try
					{
						// Compiled is shared, so each read overwrites its Limiter. Example: index
						// 3 with a Limiter of 2 evaluates the expression with Limiter 5.
						BooleanExpressionSeries limited_series = Compiled;
						limited_series.Limiter = index + Limiter;
						return limited_series.CalculateValue();
					}
					catch( System.Threading.ThreadAbortException )
					{
						return false;
					}
					catch( MissingDataException exception )
					{
						throw exception;
					}
					catch( NotEnoughDataException exception )
					{
						throw exception;
					}
					catch( Exception exception )
					{
						// A null Compiled throws on the Limiter assignment above, and that case is
						// reported as a wrong expression.
						if( Compiled == null )
							throw new Exception( "Wrong Expression: " + ToString() );

						throw new Exception( "Can't Evaluate Expression: " + _expression + ".\n" + exception.Message );
					}
				}
				set
				{
					throw new NotSupportedException( "BooleanExpressionSeries values can't be modified" );
				}
			}

			#endregion

			#region virtual Public Methods

			/// <summary>
			/// Only the generated override is meant to run. Reaching this one means the series was
			/// read without being compiled.
			/// </summary>
			protected virtual bool CalculateValue()
			{
				throw new Exception( "Should never be called. Must be overriden in compiled version" );
			}

			#endregion

			#endregion

		#endregion

		#region Public Methods

		public void UpdateExpression( string expression )
		{
			// An unchanged expression does nothing. Null is stored without compiling, so Compiled
			// keeps its previous instance. A failed compile throws, but the new text stays stored.
			if( expression != _expression )
			{
				_expression = expression;
				if( _expression != null && !Compile() )
					throw new Exception( "Wrong Expression: " + _expression );
			}
		}

		#endregion

		#region Clone implementation

		public override object Clone()
		{
			// The constructor compiles a new generated class before the initializer copies the
			// context and limiter.
			return new BooleanExpressionSeries( _expression ) { _initialize_data_field = _initialize_data_field,
				CurrentContext = CurrentContext, Limiter = Limiter };
		}

		#endregion
	}

	#region public class BooleanExpressionConverter : TypeConverter
	
	public class BooleanExpressionConverter : TypeConverter
	{
		public BooleanExpressionConverter()
		{
		}
		
		public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType )
		{
			return ( sourceType == typeof( string ) );
		}
		
		public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object value )
		{
			// Compiles at once: an invalid expression throws here, and a null string gives a
			// series with no compiled instance.
			return new BooleanExpressionSeries( (string)value );
		}
		
		public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
		{
			return ( destinationType == typeof( string ) );
		}
		
		public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
		{
			// Works for any value that implements IBooleanExpressionSeriesModifier, and gives back
			// the stored expression text.
			return ( (IBooleanExpressionSeriesModifier)value ).Expression;
		}
	}

	#endregion
}
