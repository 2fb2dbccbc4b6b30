namespace Telbezo.Obnotro.Messages
{
    /// <summary>
    /// A message that changes state; its result is only a success flag.
    /// </summary>
    public interface ICommand : ICQMessage
    {
    }

    /// <summary>
    /// A message that only reads.
    /// </summary>
    public interface IQuery : ICQMessage
    {
    }

    public interface IQuery<T> : IQuery, ICQMessage<T>
    {
    }
}
