/*
 * Internal callback receiving an event kind plus indexing progress arguments.
 */
using System;

namespace Welberix.Search.Core
{
	internal delegate void IndexEngineCallback( CallbackEvent.Enum nEventType, IndexProgressArgs args );
}
