/*
 * Class-only attribute that passes its name and the fixed string "UserInterface" to
 * AnalysisTechniqueAttribute.
 */
using System;

using talmeZa.Analysis;

namespace talmeZa.UserInterface
{
	[AttributeUsage(AttributeTargets.Class)]
    [Serializable]
    public class UserInterfaceAttribute : AnalysisTechniqueAttribute
	{
        public UserInterfaceAttribute(string name)
            : base(name, "UserInterface")
		{
		}
    }
}
