/*
 * Declares the input for a playback log update, bound to UpdatePlaybackLogBag. Only BagId is
 * required, and Status and Tests are optional nested inputs, so an update may carry either, both
 * or neither.
 */
using GraphQL.Types;
using AlraLio.Domain.Playback.ValueObjects;
using AlraLio.HostApi.Playback;
using AlraLio.Providers.GraphQL.Types;

namespace AlraLio.Host.Services.Playback.Inputs
{
    public class UpdatePlaybackLogInput : InputObjectGraphType<UpdatePlaybackLogBag>
    {
        public UpdatePlaybackLogInput()
        {
            Field<NonNullGraphType<StringGraphType>>("BagId");
            Field<UpdatePlaybackLogStatusInput>("Status");
            Field<UpdatePlaybackLogTestsInput>("Tests");
        }
    }
} 
