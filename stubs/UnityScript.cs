// Stand-in for UnityScript's runtime Array, with the members that src/ calls.
namespace UnityScript.Lang
{
    public class Array : System.Collections.ArrayList
    {
        public Array(params object[] items) : base(items)
        {
        }

        public int length { get { return Count; } }
    }
}
