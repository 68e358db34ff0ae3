/*
 * Declares native functions that callers invoke directly through P/Invoke, bound by name from the
 * app's own binary; all return nothing except one boolean query.
 */
using System.Runtime.InteropServices;

public static class Define
{
    [DllImport("__Internal")]
    public static extern void loadStore();

    [DllImport("__Internal")]
    public static extern void productId099();

    [DllImport("__Internal")]
    public static extern void productId299();

    [DllImport("__Internal")]
    public static extern void productId499();

    /// <summary>
    /// Default bool marshalling reads a 4-byte native value where nonzero means true.
    /// </summary>
    [DllImport("__Internal")]
    public static extern bool canMakePurchases();

    [DllImport("__Internal")] 
    public static extern void addSelfObserver();

    [DllImport("__Internal")] 
    public static extern void device();
}
