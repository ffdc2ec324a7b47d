using System;

namespace melretix
{
    /// <summary>
    /// Represents a class that can resolve type that isn't loaded into the current appdomain from referenced assemblies.
    /// </summary>
    public static class ResolvingActivator
    {
        /// <summary>
        /// Creates an instance of the specified type using that type's default constructor. First it tries to load the type, 
        /// if it fails it tries to load it from referenced assemblies (probably harder to load, slower, but you might be lucky).
        /// </summary>
        /// <param name="type">The type of object to create.</param>
        /// <returns>A reference to the newly created object.</returns>
        public static object CreateInstance(Type type)
        {
            // The Activator attempt runs first. The current-domain attempt is only a fallback.
            try
            {
                return Activator.CreateInstance(type);
            }
            catch(Exception E1)
            {
                try
                {
                    return AppDomain.CurrentDomain.CreateInstance(type.Assembly.FullName, type.Name);
                }
                catch { throw E1; }
            }
        }

        /// <summary>
        /// Creates an instance of the specified type using that type's default constructor. First it tries to load the type, 
        /// if it fails it tries to load it from referenced assemblies (probably harder to load, slower, but you might be lucky).
        /// </summary>
        /// <param name="type">The type of object to create.</param>
        /// <param name="nonPublic">True if a nonpublic default constructor can match; false if only a public default constructor can match.</param>
        /// <returns>A reference to the newly created object.</returns>
        public static object CreateInstance(Type type, bool nonPublic)
        {
            try
            {
                return Activator.CreateInstance(type, nonPublic);
            }
            catch (Exception E1)
            {
                try
                {
                    // nonPublic chooses between NonPublic and Public binding; the two are never
                    // combined.
                    return AppDomain.CurrentDomain.CreateInstance(type.Assembly.FullName, type.Name, false, (nonPublic?System.Reflection.BindingFlags.NonPublic:System.Reflection.BindingFlags.Public) | System.Reflection.BindingFlags.CreateInstance, null, null, null, null, null);
                }
                catch { throw E1; }
            }
        }

        /// <summary>
        /// Creates an instance of the specified type using that type's default constructor. First it tries to load the type, 
        /// if it fails it tries to load it from referenced assemblies (probably harder to load, slower, but you might be lucky).
        /// args = An array of arguments that match in number, order, and type the parameters of the constructor to invoke. 
        /// If args is an empty array or null, the constructor that takes no parameters (the default constructor) is invoked.
        /// </summary>
        /// <param name="type">The type of object to create.</param>
        /// <param name="args">An array of arguments that match in number, order, and type the parameters of the constructor to invoke. If args is an empty array or null, the constructor that takes no parameters (the default constructor) is invoked.</param>
        /// <returns>A reference to the newly created object.</returns>
        public static object CreateInstance(Type type, object[] args)
        {
            try
            {
                return Activator.CreateInstance(type, args);
            }
            catch (Exception E1)
            {
                try
                {
                    // args are passed through unchanged, so null or an empty array selects the
                    // parameterless constructor, as in the first attempt.
                    return AppDomain.CurrentDomain.CreateInstance(type.Assembly.FullName, type.Name, false, System.Reflection.BindingFlags.CreateInstance, null, args, null, null, null);
                }
                catch { throw E1; }
            }
        }
    }
}
