// Stand-in for Marshal.ReleaseComObject as the add-in calls it; the add-in's project compiles this
// file into the add-in itself. The stand-in Outlook's objects are plain managed objects with no COM
// reference to release, which Mono's ReleaseComObject refuses ("Value must be a Com object"). A type
// in the add-in's own source is the one its calls resolve to (warning CS0436); COM objects still go
// to the runtime's.
namespace System.Runtime.InteropServices
{
    internal static class Marshal
    {
        public static int ReleaseComObject(object o)
        {
            if (o == null)
                throw new ArgumentException("Value cannot be null.", "o");
            if (!o.GetType().IsCOMObject)
                return 0;
            return (int)typeof(SafeHandle).Assembly.GetType("System.Runtime.InteropServices.Marshal").GetMethod("ReleaseComObject").Invoke(null, new object[] { o });
        }
    }
}
