using Google.Protobuf;
using Telbezo.Obnotro.Model;

namespace Telbezo.Obnotro.Messages
{
    public static class CQMessageExtensions
    {
        /// <summary>
        /// Every message is a generated protobuf class, so this is a cast.
        /// </summary>
        public static IMessage AsProtobuf(this ICQMessage message) => message as IMessage;

        public static CQContainer CreateContainer(this ICQMessage message, SessionInfo session)
        {
            var container = message.CreateContainer();
            container.Session = session;
            return container;
        }

        /// <summary>
        /// A deep copy without the patient, for storing in the log.
        /// </summary>
        public static T CloneWithoutPatient<T>(this T message) where T : class, ICQMessageWithPatient, IDeepCloneable<T>
        {
            var clone = message.Clone();
            clone.Patient = null;
            return clone;
        }
    }
}
