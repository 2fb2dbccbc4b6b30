/*
 * Holds the three ids parsed from the authenticate-dialog response, each empty by default.
 */
namespace Obnotro.Ihe.Svc.Gins.Model
{
    public class DialogData
    {
        public string DialogId { get; set; } = string.Empty;
        public string OrdinationId { get; set; } = string.Empty;
        public string TaetigkeitsBereichId { get; set; } = string.Empty;
    }
}
