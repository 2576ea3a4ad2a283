using System.Collections.Generic;

namespace Microsoft.WelcomeCenter
{
    /// <summary>
    /// The tutorials keyed by name; CustomList.RePopulate shows the Values in the order they were
    /// added.
    /// </summary>
    public class TutorialList : Dictionary<string, TutorialEntry>
    {
    }
}
