/* Stand-in for the two Windows API functions the application object declares and calls
 * (src/ralririx.s_actionreq_esc_to_traveller.cs): there is no Windows domain here, so LogonUserA
 * refuses every sign-in and hands back no token, and CloseHandle knows no handle, as Windows answers for an invalid one.
 * Mono finds this library through traveller.dll.config (dllmap). */
#include <stdint.h>

int16_t LogonUserA(const char *user, const char *domain, const char *password,
                   uint32_t logon_type, uint32_t logon_provider, uint32_t *token)
{
    (void)user; (void)domain; (void)password; (void)logon_type; (void)logon_provider;
    if (token) *token = 0;
    return 0;
}

int16_t CloseHandle(uint32_t handle)
{
    (void)handle;
    return 0;
}
