/*
 * Lists script flow-control states: normal run, break, continue and return.
 */
namespace OhBiScript
{
	enum FlowControl
	{
		Run,
		Break,
		Continue,
		Return
	}
}
