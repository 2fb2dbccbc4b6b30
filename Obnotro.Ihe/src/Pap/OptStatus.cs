/*
 * Holds three flags parsed by OptStatusQuery, each true only for the text "true".
 */
namespace Obnotro.Ihe.Pap;

public record OptStatus(bool Obnotro, bool EBefund, bool EMed);
