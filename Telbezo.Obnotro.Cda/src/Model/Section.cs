/*
 * Holds a care record's free-text sections, one string per topic, plus Pflegediagnose entries and
 * risks, and Empty offers an all-blank instance.
 */
namespace Telbezo.Obnotro.Cda.Model;

public record Section(
	string Mobilitaet
	,string KoerperpflegeKleiden
	,string Ernaehrung
	,string Ausscheidung
	,string Hautzustand
	,string Atmung
	,string Schlafen
	,string Schmerz
	,string OrientierungBewusstseinslage
	,string SozialeUmstaendeUndVerhalten
	,string Kommunikation
	,string RollenwahrnehmungSinnfindung
	,string Vitalparameter
	,string PflegerelevInfoMedBeh
	,string Medikamentenverabreichung
	,string Anmerkungen
	,Pflegediagnose[] Pflegediagnosen
	,string Risiken
	)
{
	/// <summary>
	/// Record equality compares arrays by reference, so another all-blank section equals Empty only
	/// if it shares this same empty array.
	/// </summary>
	public static readonly Section Empty = new(
		string.Empty
		, string.Empty
		, string.Empty
		, string.Empty
		, string.Empty
		, string.Empty
		, string.Empty
		, string.Empty
		, string.Empty
		, string.Empty
		, string.Empty
		, string.Empty
		, string.Empty
		, string.Empty
		, string.Empty
		, string.Empty
		, []
		, string.Empty);
};
