public enum CurrentFirePower {
	Invincibility,
	SlowTime
}
