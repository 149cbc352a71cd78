using System.Reflection;

namespace BelsaNor.Tests
{
    /// <summary>Reads a form's private controls and fields, as the designer names them.</summary>
    static class Ui
    {
        public static T Get<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }
    }
}
