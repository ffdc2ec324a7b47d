/*
 * Reads the signature of a referenced function type's "CalculateValue" method by loading its
 * assembly for reflection only, and caches the result per reference type name.
 * GetFunctionDescription does the load and the method scan. Both
 * GetFunctionParametersAndReturnType overloads read from it, and the list-taking overload also
 * appends the minimum parameter count to the caller's list. ResetFunctionReferenceCachedInfo drops
 * one cache entry so the next lookup loads the assembly again. A missing file, a missing type, no
 * "CalculateValue" method or any exception yields null, and nothing is cached, so such references
 * are looked up again on every call.
 */
using System;
using System.Collections.Generic;
using melretix.Compilation.References;
using System.IO;
using System.Reflection;
using talmeZa.Analysis.Indicators;

namespace talmeZa.Analysis.Functions
{
	public class FunctionsReferencesHelper
	{
		/// <summary>
		/// Static cache keyed by Reference.TypeName and shared by every caller in the process.
		/// Entries stay until ResetFunctionReferenceCachedInfo removes them, so a rebuilt assembly
		/// is not reread before that.
		/// </summary>
		private static Dictionary<string, ReferencedFunctionDescription> _functions_descriptions_cache = new Dictionary<string, ReferencedFunctionDescription>();

		/// <summary>
		/// Same as the list-taking overload called with no list, so no parameter count is reported.
		/// </summary>
		public static void GetFunctionParametersAndReturnType( Reference reference, out Type returnType, out ParameterInfo[] referenceParameters )
		{
			GetFunctionParametersAndReturnType( null, reference, out returnType, out referenceParameters );
		}

		public static void ResetFunctionReferenceCachedInfo( string referenceTypeName )
		{
			// Removing a name that is not cached does nothing.
			_functions_descriptions_cache.Remove( referenceTypeName );
		}

		public static ReferencedFunctionDescription GetFunctionDescription( Reference reference )
		{
			ReferencedFunctionDescription function_description = null;

			_functions_descriptions_cache.TryGetValue( reference.TypeName, out function_description );
			
			if( function_description == null )
			{
				try
				{
					if( File.Exists( reference.UsedVersionAssemblyFullPath ) )
					{
						// A reflection-only load lets the types be inspected but not executed.
						Assembly _used_version_refrences_assembly = Assembly.ReflectionOnlyLoadFrom( reference.UsedVersionAssemblyFullPath );

						if( reference.FullTypeName != null )
						{
							Type reference_type = _used_version_refrences_assembly.GetType( reference.FullTypeName );

							if( reference_type != null )
							{
								MethodInfo[] methods = reference_type.GetMethods();
								// -1 means that no "CalculateValue" method has been seen yet.
								int minimum_parameters_count = -1;
								Type _return_type = null;
								ParameterInfo[] _parameters = null;
								int calculate_count = 0;
								bool requires_function_context = false;

								for( int i = 0; i < methods.Length; i++ )
								{
									if( methods[ i ].Name == "CalculateValue" )
									{
										calculate_count++;

										ParameterInfo[] parameters = methods[ i ].GetParameters();

										if( parameters.Length > 0 )
										{
											Type parameter_type;

											// For a by-value first parameter the test looks at its
											// base type, so it matches a subclass of
											// ConcreteFunctionContext. For a ref or out parameter
											// it looks at the element type itself. Names are
											// compared because a type from the reflection-only
											// context is a different Type object from the one
											// loaded in this assembly.
											if( !parameters[ 0 ].ParameterType.IsByRef )
												parameter_type = parameters[ 0 ].ParameterType.BaseType;
											else
												parameter_type = parameters[ 0 ].ParameterType.GetElementType();

											// The flag is set if any "CalculateValue" overload
											// takes such a context, not only the one that is kept.
											if( parameter_type.Name == typeof(ConcreteFunctionContext).Name )
												requires_function_context = true;
										}

										int new_minimum = parameters.Length;
										// Keeps the overload with the fewest parameters, and on a
										// tie the one found first. Example: overloads with 3, 1
										// and 1 parameters leave the first one-parameter overload
										// with a minimum of 1.
										if( new_minimum < minimum_parameters_count || minimum_parameters_count == -1 )
										{
											minimum_parameters_count = new_minimum;
											_parameters = parameters;
											_return_type = methods[ i ].ReturnType;
										}
									}
								}

								// A null return type here means the type has no "CalculateValue"
								// method, so no description is made or cached.
								if( _return_type != null )
								{
									function_description = new ReferencedFunctionDescription( reference_type.Name, _return_type, _parameters, requires_function_context, minimum_parameters_count );
									_functions_descriptions_cache.Add( reference.TypeName, function_description );
								}
							}
						}
					}
				}
				catch { }
			}

			return function_description;
		}

		/// <summary>
		/// Both outputs stay null when no description exists. A found description always has a
		/// minimum of 0 or more, taken from a parameter array length, so the pair is appended
		/// whenever a list is given.
		/// </summary>
		public static void GetFunctionParametersAndReturnType( List<KeyValuePair<string, int>> references_parameters_count, Reference reference, out Type returnType, out ParameterInfo[] referenceParameters )
		{
			referenceParameters = null;
			returnType = null;

			ReferencedFunctionDescription function_description = GetFunctionDescription( reference );

			if( function_description != null )
			{
				int minimum_parameters_count = function_description.MinimumParametersCount;
				referenceParameters = function_description.Parameters;
				returnType = function_description.ReturnType;

				if( minimum_parameters_count >= 0 )
				{
					if( references_parameters_count != null )
						references_parameters_count.Add( new KeyValuePair<string, int>( reference.TypeName, minimum_parameters_count ) );
				}
			}
		}
	}

	/// <summary>
	/// Plain holder for one function's chosen "CalculateValue" signature, filled once by the
	/// constructor.
	/// </summary>
	public class ReferencedFunctionDescription
	{
		public string Name;
		public Type ReturnType;
		public ParameterInfo[] Parameters;
		public bool RequiresFunctionContext;
		public int MinimumParametersCount;

		public ReferencedFunctionDescription( string functionName, Type returnType, ParameterInfo[] parameters, bool requiresFunctionContext, int minimumParametersCount )
		{
			Name = functionName;
			ReturnType = returnType;
			Parameters = parameters;
			RequiresFunctionContext = requiresFunctionContext;
			MinimumParametersCount = minimumParametersCount;
		}

		/// <summary>
		/// Mirrors RequiresFunctionContext: a function counts as a series function exactly when one
		/// of its overloads takes a function context.
		/// </summary>
		public bool IsSeriesFunction
		{
			get
			{
				return RequiresFunctionContext;
			}
		}
	}
}
