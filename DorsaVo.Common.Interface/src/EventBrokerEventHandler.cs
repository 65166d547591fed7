/*
 * Signature for a topic handler: the sender, the topic name and its arguments, returning a bool.
 */
namespace DorsaVo.Common.Interface
{    
    public delegate bool EventBrokerEventHandler(object sender, string topicName, EventBrokerArgs e);

    
}
