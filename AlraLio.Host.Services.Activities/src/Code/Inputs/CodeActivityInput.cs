/*
 * Abstract base for code activity inputs. It adds nothing to ActivityInput and only restricts T to
 * CodeActivityDto types.
 */
using AlraLio.Dtos.Activities.Code;
using AlraLio.Host.Services.Activities.Generics.Inputs;

namespace AlraLio.Host.Services.Activities.Code.Inputs
{
    internal abstract class CodeActivityInput<T> : ActivityInput<T>
        where T : CodeActivityDto
    {
        protected CodeActivityInput()
        {

        }
    }

}
