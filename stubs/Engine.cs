// Stand-in for the host program's Engine.Function, the script engine's callable that the host hands to
// Depman.RegisterNotify; only the members Depman calls: one made around a delegate, and Invoke2.
namespace Engine
{
public class Function
{
    System.Func<object, object, object> m_body;

    public Function(System.Func<object, object, object> body)
    {
	m_body = body;
    }

    public object Invoke2(object a, object b)
    {
	return m_body(a, b);
    }
}
}
