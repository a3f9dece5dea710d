/*
 * Throws ArgumentNullException with the given name when the argument is null; DebuggerHidden keeps
 * the debugger from stepping into the check.
 */
using System;
using System.Diagnostics;

namespace Framework 
{
    public class ArgumentValidation 
    {

        [DebuggerHidden]
        public static void NotNull(object argument, string argumentName) 
        {
            
                if( argument == null )
                    throw new ArgumentNullException(argumentName);
        }

       

    }
}
