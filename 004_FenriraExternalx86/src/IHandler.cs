internal interface IHandler
{
	object Invoke(object target, object[] args);
}
