using System;
using System.Resources;

namespace melretix
{
    /// <summary>
    /// The user interface labels of the framework, kept in the Labels resource of this assembly.
    /// </summary>
    public class ResourceFactory
    {
        private static readonly ResourceManager _labels = new ResourceManager("melretix.Labels", typeof(ResourceFactory).Assembly);

        private ResourceFactory()
        {
        }

        public static string GetLabel(string name)
        {
            return _labels.GetString(name);
        }
    }
}
