/*
 * Declares the five states a subscription job can be in.
 */
namespace ReportingTools.SubscriptionManager
{	
	public enum SubscriptionJobState 
    {		
        /// <summary>
        /// Value zero, so uninitialized fields of this type read as None.
        /// </summary>
        None,
        Starting,
        Running,
        CancelPending,
        Finished
    }
}
