/*
 * Stand-in for SendARP of Windows' iphlpapi.dll (YapNetKontroler.GetMACAddressFromARP).
 * Answers from the ARP table: the file named by $YAP_ARP_TABLE ("IP MAC" lines) when set, else
 * /proc/net/arp. Returns 0 (NO_ERROR) with the 6-byte address, or 67 (ERROR_BAD_NET_NAME) without
 * an entry, 87 (ERROR_INVALID_PARAMETER) for a null buffer, 111 (ERROR_BUFFER_OVERFLOW) for one
 * shorter than 6 bytes.
 * Built and mapped by iphlpapi.sh (gcc, and a dllmap in Synenia.YapTools.dll.config).
 */
#include <arpa/inet.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

uint32_t SendARP(uint32_t DestIP, uint32_t SrcIP, void *pMacAddr, uint32_t *PhyAddrLen)
{
    struct in_addr dest = { DestIP };
    const char *name = getenv("YAP_ARP_TABLE");
    int proc = name == NULL || *name == '\0';
    char want[INET_ADDRSTRLEN], line[256], ip[64], mac[64];
    unsigned int b[6], flags;
    uint32_t result = 67;
    FILE *f;

    (void)SrcIP;
    if (pMacAddr == NULL || PhyAddrLen == NULL)
        return 87;
    if (*PhyAddrLen < 6)
        return 111;
    inet_ntop(AF_INET, &dest, want, sizeof want);
    f = fopen(proc ? "/proc/net/arp" : name, "r");
    if (f == NULL)
        return result;
    while (result != 0 && fgets(line, sizeof line, f) != NULL)
    {
        if (proc ? sscanf(line, "%63s %*s %x %63s", ip, &flags, mac) != 3 || !(flags & 2)
                 : sscanf(line, "%63s %63s", ip, mac) != 2)
            continue;
        if (strcmp(ip, want) == 0
            && sscanf(mac, "%2x%*1[:-]%2x%*1[:-]%2x%*1[:-]%2x%*1[:-]%2x%*1[:-]%2x", &b[0], &b[1], &b[2], &b[3], &b[4], &b[5]) == 6)
        {
            for (int i = 0; i < 6; i++)
                ((unsigned char *)pMacAddr)[i] = (unsigned char)b[i];
            *PhyAddrLen = 6;
            result = 0;
        }
    }
    fclose(f);
    return result;
}
