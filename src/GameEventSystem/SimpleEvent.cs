/// <summary>
/// The events without data that go through GameEventSystem.EventManager; in the global namespace, as
/// the scripts use it with no using.
/// </summary>
public enum SimpleEvent
{
    ON_GAME_START_REQUEST,
    ON_GAME_START,
    GAME_OVER,
    ON_GAME_OVER_TAP,
    BOMB_TOUCHED_GROUND,
    OIL_DROP_TOUCHED_GROUND,
    ITEM_DESTROYED,
    ON_TUTORIAL_START,
    ON_TUTORIAL_END,
    DROP_BOMB_REQUEST,
    TUTORIAL_ANIMATION_END,
    ON_APPLE_EATEN,
    ON_APPLE_TOUCHES_GROUND,
    ON_TARGET_NOT_DESTROYED,
    ON_BOMB_HITS_BIRD,
    TWO_BOMBS_COLLIDED
}
