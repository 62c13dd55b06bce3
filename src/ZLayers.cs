// The value is the z that ZLayer gives an object. Enemies and the effects that hit them share the
// plane the cannon aims at (z 500); ground effects lie behind them (a larger z is farther away).
public enum ZLayers
{
	Enemies = 500,
	GroundEffects = 550
}
