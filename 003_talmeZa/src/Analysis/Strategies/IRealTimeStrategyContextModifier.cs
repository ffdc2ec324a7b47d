/*
 * Internal interface with two flag setters, one for real-time mode, one for back-testing.
 */
namespace talmeZa.Analysis.Strategies
{
	internal interface IRealTimeStrategyContextModifier
	{
		void SetRealTime( bool realTime );
		void SetBackTesting( bool backTesting );
	}
}
