/*
 * Event ids start at 1. No member is 0, so default(PLAEvents) has no name.
 */
namespace Rendario.XT.Instrument.gen
{
    public enum PLAEvents
    {
        event_OnPoletipAccessoryStateChanged = 1,
        event_OnPoletipAccessoryStatusChanged = 2
    }
}
