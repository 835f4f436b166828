/*
 * Holds process-wide text encodings: a shared UTF-8 encoder and a settable current one.
 */
namespace Dalvorix {
unsafe internal struct Global
{
    public static System.Text.Encoding utf8 = new System.Text.UTF8Encoding();

    // not thread-safe obviously
    public static System.Text.Encoding current;
}
}
