public enum ParentSpawner {
	mesh1
}
