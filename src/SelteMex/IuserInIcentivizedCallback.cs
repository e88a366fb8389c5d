/*
 * Internal callback with one parameterless method, incentivizeUsers, returning nothing.
 */
namespace SelteMex
{
    internal interface IuserInIcentivizedCallback
    {
        void incentivizeUsers();
    }
}
