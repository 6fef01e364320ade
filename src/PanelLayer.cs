/// <summary>
/// Panel layers numbered 0 to 4 in declared order, from Bottom to Top.
/// </summary>
public enum PanelLayer
{
	Bottom = 0,
	Basis,
	Middle,
	Alert,
	Top,
}
