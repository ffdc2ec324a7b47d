/*
 * Turns a user-written expression over bar data into a series whose values are computed on demand
 * rather than stored. UpdateExpression, or the serializer constructor, stores the text and calls
 * Compile. Compile rewrites shorthand names into CurrentContext lookups, generates a subclass of
 * the current type whose CalculateValue returns that code, compiles it in memory and keeps one
 * instance in Compiled. Reading an index sets the compiled instance's Limiter to the index plus
 * this series' Limiter and evaluates it. A context must be supplied through Initialize or
 * SetRealBar, and a compile must have succeeded, before values or Count are read.
 */
using System;
using System.Threading;
using System.ComponentModel;
using System.Reflection;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Security;
using Microsoft.CSharp;
using melretix.Serialization;

namespace talmeZa.Analysis.ValueSeries
{
	[TypeConverter(typeof(DoubleExpressionConverter))]
	[CustomSerializable("{93A5711D-7A8A-4792-BE36-AA4B80673578}")]
	[SuppressUnmanagedCodeSecurity]
	public class DoubleExpressionSeries : DoubleSeries, ICustomSerializable, IDoubleExpressionSeriesModifier
	{
		#region Compilation
		#region Local Variables

		/// <summary>
		/// Holds the Open, High, Low, Close, Volume and Data members that the rewritten expression
		/// reads; Count also depends on it.
		/// </summary>
		protected AnalysisContext CurrentContext;

		private string _compiled_expression;
		private string _expression;

		/// <summary>
		/// Holds the generated subclass instance. Every read of this series uses it, and each
		/// indexer call overwrites its Limiter before evaluating.
		/// </summary>
		protected DoubleExpressionSeries Compiled;
		/// <summary>
		/// Adds a bar offset to every index; in the generated code the letter M becomes this field.
		/// </summary>
		protected int Limiter;

		/// <summary>
		/// Shared by all instances. If still null at the first compile, it is filled with a C#
		/// provider and "/optimize", so callers may set their own values beforehand.
		/// </summary>
		public static CodeDomProvider CodeDomProvider;
		public static String CompilerOptions;

		#endregion Local Variables

		void internal_construct()
		{

		}

		bool _initialize_data_field = true;
		internal DoubleExpressionSeries(bool initializeDataField)
		{
			_initialize_data_field = initializeDataField;
			internal_construct();
		}

		/// <summary>
		/// Passes null so that no compile starts. When the base is this class, the generated
		/// subclass's public constructor chains here implicitly, so creating the compiled instance
		/// does not compile again.
		/// </summary>
		protected DoubleExpressionSeries()
			: this((string)null)
		{
		}

		public DoubleExpressionSeries(string expression)
			: this(true)
		{
			UpdateExpression(expression);
		}

		#region CustomSerializable Members

		/// <summary>
		/// Compiles only when an expression was stored. Unlike UpdateExpression, a failed compile
		/// does not throw here; it leaves Compiled null.
		/// </summary>
		public DoubleExpressionSeries(Serializer serializer)
		{
			Serialize(serializer);
			if(_expression != null)
			{
				Compile();
			}
		}

		public void Serialize(Serializer serializer)
		{
			serializer.StartElement("DoubleExpressionSeries");
			_expression = serializer.DataElement("Expression", _expression);
			serializer.EndElement();
		}

		#endregion

		/// <summary>
		/// Returns false here; the generated subclass overrides it to return true.
		/// </summary>
		protected virtual bool IsCompiled
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Compiles the expression and retrieves the initialized object
		/// </summary>
		public bool Compile()
		{
			// Generation runs unless _compiled_expression already equals the current text.
			if(_compiled_expression == null || String.Compare(_compiled_expression, _expression) != 0)
			{
				initialize_code_dom_provider();

				string namespaceName = "talmeZa.Analysis.ValueSeries";
				// Gives each compile its own GUID-based class name, so the generated types do not
				// collide with one another.
				string className = "Expression_" + Guid.NewGuid().ToString("N");
				string fullClassName = namespaceName + "." + className;

				// Code Generator
				CodeCompileUnit compileUnit = new CodeCompileUnit();

				string currnetDir = AppDomain.CurrentDomain.BaseDirectory;

				// Versioning
				compileUnit.AssemblyCustomAttributes.Add(new CodeAttributeDeclaration("melretix.Compilation.CompilationHostVersion",
				                                                                      new CodeAttributeArgument(new CodePrimitiveExpression("1.0"))));
				// Name Space
				CodeNamespace codeNamespace = new CodeNamespace(namespaceName);
				compileUnit.Namespaces.Add(codeNamespace);
				codeNamespace.Imports.Add(new CodeNamespaceImport("System"));

				// Expression Creation
				CodeTypeDeclaration expressionClass = new CodeTypeDeclaration(className);
				codeNamespace.Types.Add(expressionClass);
				expressionClass.TypeAttributes |= TypeAttributes.Public;
				expressionClass.CustomAttributes.Add(new CodeAttributeDeclaration("System.Diagnostics.DebuggerStepThroughAttribute"));
				// Deriving from the runtime type lets the generated class read the protected
				// CurrentContext and Limiter and override CalculateValue.
				expressionClass.BaseTypes.Add(this.GetType());

				// Expression Constructor
				CodeConstructor expressionConstructor = new CodeConstructor();
				expressionClass.Members.Add(expressionConstructor);
				expressionConstructor.CustomAttributes.Add(new CodeAttributeDeclaration("System.Diagnostics.DebuggerHiddenAttribute"));
				expressionConstructor.Attributes = MemberAttributes.Public;

				// Is Compiled
				CodeMemberProperty isCompiledProperty = new CodeMemberProperty();
				expressionClass.Members.Add(isCompiledProperty);
				isCompiledProperty.CustomAttributes.Add(new CodeAttributeDeclaration("System.Diagnostics.DebuggerHiddenAttribute"));
				isCompiledProperty.Type = new CodeTypeReference(typeof(Boolean));
				isCompiledProperty.Name = "IsCompiled";
				isCompiledProperty.GetStatements.Add(new CodeMethodReturnStatement(new CodePrimitiveExpression(true)));
				isCompiledProperty.Attributes = MemberAttributes.Family | MemberAttributes.Override;

				CodeMemberMethod calculateValueMethod = new CodeMemberMethod();
				expressionClass.Members.Add(calculateValueMethod);
				calculateValueMethod.CustomAttributes.Add(new CodeAttributeDeclaration("System.Diagnostics.DebuggerHiddenAttribute"));
				calculateValueMethod.Name = "CalculateValue";
				calculateValueMethod.ReturnType = new CodeTypeReference(Type);
				calculateValueMethod.Attributes = MemberAttributes.Family | MemberAttributes.Override;

				// Get
				calculateValueMethod.Statements.Add(new CodeMethodReturnStatement(new CodeSnippetExpression(preprocess_expression_code(_expression))));

				// Expression Compileation
				CompilerParameters cp = new CompilerParameters();
				cp.CompilerOptions = DoubleExpressionSeries.CompilerOptions;
				cp.GenerateExecutable = false;
				cp.GenerateInMemory = true;
				cp.IncludeDebugInformation = false;
				cp.ReferencedAssemblies.Add("mscorlib.dll");
				cp.ReferencedAssemblies.Add("System.dll");
				// Refers to these assemblies by path under the application base directory, so they
				// must sit beside the running program.
				cp.ReferencedAssemblies.Add(currnetDir + "melretix_dotNet_Library.dll");
				cp.ReferencedAssemblies.Add(currnetDir + "talmeZa.dll");

				try
				{
					CompilerResults cr = CodeDomProvider.CompileAssemblyFromDom(cp, compileUnit);
					// Compiler errors, or any exception from compiling or instantiating, return
					// false and leave Compiled unchanged.
					if(cr.Errors.HasErrors)
					{
						return false;
					}
					try
					{
						Compiled = (DoubleExpressionSeries)cr.CompiledAssembly.CreateInstance(fullClassName);
						return true;
					}
					catch
					{
						return false;;
					}
				}
				catch
				{
					return false;
				}
			}
			else
			{
				return true;
			}
		}

		private Type Type
		{
			get
			{
				return typeof(double);
			}
		}

		#endregion Compilation

		#region Utilities
		public override string ToString()
		{
			return (_expression);
		}

		/// <summary>
		/// Rewrites shorthand in three stages. First the long names become placeholders S1 to S5.
		/// Then placeholders and the single letters O, H, L, C and V become context lookups offset
		/// by M. Finally placeholders return to full names and M and A are expanded. Example: "C"
		/// becomes "A.S4[M]", then "A.Close[M]", then "CurrentContext.Close[Limiter]"; "Close[1]"
		/// ends as "CurrentContext.Close[Limiter+1]".
		/// </summary>
		private string preprocess_expression_code(string expressionCode)
		{
			// Strips spaces first so that patterns such as "S4[" match regardless of spacing.
			expressionCode = expressionCode.Replace(" ", "");
			expressionCode = expressionCode.Replace("Open", "S1");
			expressionCode = expressionCode.Replace("High", "S2");
			expressionCode = expressionCode.Replace("Low", "S3");
			expressionCode = expressionCode.Replace("Close", "S4");
			expressionCode = expressionCode.Replace("Volume", "S5");
			expressionCode = expressionCode.Replace("S1[", "A.S1[M+");
			expressionCode = expressionCode.Replace("O", "A.S1[M]");
			expressionCode = expressionCode.Replace("S2[", "A.S2[M+");
			expressionCode = expressionCode.Replace("H", "A.S2[M]");
			expressionCode = expressionCode.Replace("S3[", "A.S3[M+");
			expressionCode = expressionCode.Replace("L", "A.S3[M]");
			expressionCode = expressionCode.Replace("S4[", "A.S4[M+");
			expressionCode = expressionCode.Replace("C", "A.S4[M]");
			expressionCode = expressionCode.Replace("S5[", "A.S5[M+");
			expressionCode = expressionCode.Replace("V", "A.S5[M]");
			// Drops the context prefix after a closing bracket, so "Data[0].Close[1]" ends as
			// "CurrentContext.Data[0].Close[Limiter+1]".
			expressionCode = expressionCode.Replace("].A.S1[M+", "].S1[M+");
			expressionCode = expressionCode.Replace("].A.S1[M]", "].S1[M]");
			expressionCode = expressionCode.Replace("].A.S2[M+", "].S2[M+");
			expressionCode = expressionCode.Replace("].A.S2[M]", "].S2[M]");
			expressionCode = expressionCode.Replace("].A.S3[M+", "].S3[M+");
			expressionCode = expressionCode.Replace("].A.S3[M]", "].S3[M]");
			expressionCode = expressionCode.Replace("].A.S4[M+", "].S4[M+");
			expressionCode = expressionCode.Replace("].A.S4[M]", "].S4[M]");
			expressionCode = expressionCode.Replace("].A.S5[M+", "].S5[M+");
			expressionCode = expressionCode.Replace("].A.S5[M]", "].S5[M]");
			expressionCode = expressionCode.Replace("Data[", "A.Data[");
			expressionCode = expressionCode.Replace("S1", "Open");
			expressionCode = expressionCode.Replace("S2", "High");
			expressionCode = expressionCode.Replace("S3", "Low");
			expressionCode = expressionCode.Replace("S4", "Close");
			expressionCode = expressionCode.Replace("S5", "Volume");
			// These two replacements run last because the earlier steps use M and A as markers.
			expressionCode = expressionCode.Replace("M", "Limiter");
			expressionCode = expressionCode.Replace("A", "CurrentContext");
			return (expressionCode);
		}
		#endregion Utilities

		#region AbstractDoubleExpressionSeries Members
		internal void Initialize(AnalysisContext context)
		{
			CurrentContext = context;
		}

		internal void SetCurrentLimiter(int limiter)
		{
			this.Limiter = limiter;
		}

		protected void SetAnalysisContext(AnalysisContext context)
		{
			Initialize(context);
		}

		/// <summary>
		/// Sets the analysis context of the series and of its compiled expression
		/// </summary>
		/// <param name="realBar">Bar number</param>
		/// <param name="context">Analysis context</param>
		public void SetRealBar(int realBar, AnalysisContext context)
		{
			// Needs a successful compile, since Compiled is used directly; the compiled instance
			// receives the context before this one does.
			Compiled.SetAnalysisContext(context);
			Initialize(context);
		}
		#endregion

		#region IDoubleExpressionSeriesModifier Members

		string IDoubleExpressionSeriesModifier.Expression
		{
			get
			{
				return this._expression;
			}
			set
			{
				this._expression = value;
			}
		}

		bool IDoubleExpressionSeriesModifier.IsValid
		{
			get
			{
				// True once any compile has produced an instance.
				return Compiled != null;
			}
		}
		#endregion IDoubleExpressionSeriesModifier Members

		#region Utilities

		private void initialize_code_dom_provider()
		{
			if(DoubleExpressionSeries.CodeDomProvider == null)
			{
				DoubleExpressionSeries.CodeDomProvider = new CSharpCodeProvider();
			}
			if(DoubleExpressionSeries.CompilerOptions == null)
			{
				DoubleExpressionSeries.CompilerOptions = "/optimize";
			}
		}
		#endregion Utilities

		#region Members

		/// <summary>
		/// Appends nothing per bar, because values are computed from the context on each read.
		/// </summary>
		protected override void AddNewValue()
		{
		}

		/// <summary>
		/// Retrieves the current count of the time series
		/// </summary>
		/// <returns>Count</returns>
		public override int Count
		{
			get
			{
				// Follows the number of Open values in the context, so it throws if no context has
				// been set.
				return (CurrentContext.Open.Count);
			}
		}

		/// <summary>
		/// Return real count of elements in the series
		/// </summary>
		/// <returns>Count</returns>
		public override int RealCount
		{
			get
			{
				// Adds the bar offset back; for example, 100 Open values with Limiter 3 give 103.
				return CurrentContext.Open.Count + Limiter;
			}
		}

		public override double this[int index]
		{
			get
			{
				try
				{
					DoubleExpressionSeries expresion = Compiled;
					// Mutates the shared compiled instance. With index 2 and Limiter 5 the
					// expression sees Limiter 7, so "C" reads CurrentContext.Close[7].
					expresion.Limiter = index + Limiter;
					return expresion.CalculateValue();
				}
				catch(ThreadAbortException)
				{
					// Returns 0 instead of an error; the runtime still rethrows
					// ThreadAbortException when the catch block ends.
					return 0;
				}
				catch(Data.MissingDataException ex)
				{
					throw ex;
				}
				catch(Data.NotEnoughDataException ex)
				{
					throw ex;
				}
				catch(Exception ex)
				{
					if(Compiled == null) throw new Exception("Wrong Expression: " + ToString());
					throw new Exception("Can't Evaluate Expression: " + _expression + ".\n" + ex.Message);
				}
			}
			set
			{
				// Values come from the expression, so they cannot be written.
				throw new NotSupportedException(
					"DoubleExpressionSeries values can't be modified");
			}
		}

		protected virtual double CalculateValue()
		{
			// Only the generated subclass supplies a body; calling this on a plain instance
			// throws.
			throw new Exception("Never must get called. Must be overriden in compiled version");
		}

		#region Modifiers

		/// <summary>
		/// Does nothing when the text is unchanged. Otherwise it stores the text first, then
		/// compiles and throws on failure, with the new text already stored. Null clears the text
		/// without compiling.
		/// </summary>
		public void UpdateExpression(string expression)
		{
			if(expression != this._expression)
			{
				this._expression = expression;
				if(_expression != null && !Compile())
				{
					throw new Exception("Wrong Expression: " + _expression);
				}
			}
		}

		#endregion Modifiers  

		#endregion Members
	}
}
