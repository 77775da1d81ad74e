//container for car state
public class PlayerCarState {
}
