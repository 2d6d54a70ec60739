/*
 * Static holder for one shared Provider and two change handlers, providerChanging and
 * providerChanged.
 */
using System;
using Workflow;
namespace Runtime
{
    public static class RuntimeProvider
    {
        private static Provider provider;
        private static EventHandler<ChangeArgs> providerChanging;
        private static EventHandler<ChangeArgs> providerChanged;
    }
}
