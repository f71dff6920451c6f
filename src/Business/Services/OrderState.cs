namespace TelviLia.Business.Services
{
	/// <summary>
	/// Order states by their OrderState.OrderStateId. All is no state of its own: GetOrders reads
	/// it as every state above zero.
	/// </summary>
	internal enum OrderState
	{
		All = 0,
		Picked = 2,
	}
}
