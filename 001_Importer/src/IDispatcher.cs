/// <summary>
/// Declares one Invoke method taking a target and arguments and returning an object.
/// </summary>
internal interface IDispatcher
{
	object Invoke(object target, object[] args);
}
