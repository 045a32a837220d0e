/// <summary>
/// A component that changes its AudioSource just before a sound plays.
/// </summary>
public interface ISoundModifier
{
    void ApplyModifications();
}
