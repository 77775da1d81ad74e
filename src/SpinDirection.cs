public enum SpinDirection {
	forwards,
	backwards
}
