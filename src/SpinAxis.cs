public enum SpinAxis {
	x,
	y,
	z
}
