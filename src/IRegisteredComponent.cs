/*
 * Declares one method through which an implementer reports a Type.
 */
using System;

public interface IRegisteredComponent
{
    Type GetRegisteredComponentBaseClassType();
}
