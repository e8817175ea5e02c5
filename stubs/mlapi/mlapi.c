/*
 * Stand-in for the vendor's native mlapi.dll (a map-server client and memory-card writer), which
 * cannot be had. Built with gcc into libmlapi.so beside LanleFen.exe, where Mono loads it for
 * DllImport("mlapi.dll"). A folder stands in for the map server and another for the card:
 *   MLAPI_SERVER  folder holding regions.txt (id|parent_id|byte_size|can_download|has_sub_regions|name)
 *   MLAPI_CARD    folder standing in for the memory card (absent folder = no card)
 *   MLAPI_CARD_KB the card's capacity in KB
 *   MLAPI_KBPS    transfer speed in KB per second (0 or unset = as fast as the disk)
 */
#include <dirent.h>
#include <pthread.h>
#include <stdatomic.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

/* error codes, as MLAPI.cs defines them */
#define EDOWNLOADCANCELED -10
#define EREGARRAYMISMATCH -7
#define EREGNOINTERNET -6
#define EREGINVALIDID -5
#define EMMCNOTPRESENT -3
#define EUNKNOWN -1
#define EOK 0

/* laid out as MLAPI.RegionInfo */
typedef struct {
	uint16_t name[256];
	uint32_t id;
	uint32_t parentId;
	uint64_t byteSize;
	uint32_t canDownload;
	uint32_t hasSubRegions;
} RegionInfo;

static RegionInfo *query_result;
static int query_count;
static pthread_mutex_t query_lock = PTHREAD_MUTEX_INITIALIZER;
static _Atomic uint64_t last_bytes;
static atomic_int cancel_flag;

static const char *env(const char *name)
{
	const char *value = getenv(name);
	return value ? value : "";
}

static int card_present(void)
{
	struct stat st;
	return *env("MLAPI_CARD") && stat(env("MLAPI_CARD"), &st) == 0 && S_ISDIR(st.st_mode);
}

/* UTF-8 to the UTF-16 of RegionInfo.name, cut to 255 units and ended with 0. */
static void utf8_to_utf16(const char *s, uint16_t *out)
{
	const unsigned char *p = (const unsigned char *)s;
	int n = 0;
	while (*p && n < 255) {
		uint32_t c;
		if (*p < 0x80) c = *p++;
		else if ((*p & 0xE0) == 0xC0) { c = (*p++ & 0x1F) << 6; c |= *p ? (*p++ & 0x3F) : 0; }
		else if ((*p & 0xF0) == 0xE0) { c = (*p++ & 0x0F) << 12; c |= *p ? (*p++ & 0x3F) << 6 : 0; c |= *p ? (*p++ & 0x3F) : 0; }
		else { c = (*p++ & 0x07) << 18; for (int k = 12; k >= 0 && *p; k -= 6) c |= (*p++ & 0x3F) << k; }
		if (c >= 0x10000 && n < 254) { c -= 0x10000; out[n++] = 0xD800 | (c >> 10); out[n++] = 0xDC00 | (c & 0x3FF); }
		else if (c < 0x10000) out[n++] = (uint16_t)c;
	}
	out[n] = 0;
}

/* Reads the server's catalogue; returns the count, or -1 when it can't be read. */
static int read_catalogue(RegionInfo **regions)
{
	char path[4096], line[1024];
	snprintf(path, sizeof path, "%s/regions.txt", env("MLAPI_SERVER"));
	FILE *f = *env("MLAPI_SERVER") ? fopen(path, "r") : NULL;
	if (!f) return -1;
	int count = 0, capacity = 0;
	*regions = NULL;
	while (fgets(line, sizeof line, f)) {
		RegionInfo r;
		unsigned long long size;
		int name_at = 0;
		line[strcspn(line, "\r\n")] = 0;
		memset(&r, 0, sizeof r);
		if (sscanf(line, "%u|%u|%llu|%u|%u|%n", &r.id, &r.parentId, &size, &r.canDownload,
		           &r.hasSubRegions, &name_at) < 5 || name_at == 0)
			continue;
		r.byteSize = size;
		utf8_to_utf16(line + name_at, r.name);
		if (count == capacity) {
			capacity = capacity ? capacity * 2 : 64;
			*regions = realloc(*regions, capacity * sizeof(RegionInfo));
		}
		(*regions)[count++] = r;
	}
	fclose(f);
	return count;
}

int mmc_init_card(void)
{
	return card_present() ? EOK : EMMCNOTPRESENT;
}

int mmc_get_kb_available(void)
{
	if (!card_present()) return 0;
	long long used = 0;
	DIR *dir = opendir(env("MLAPI_CARD"));
	struct dirent *e;
	char path[4096];
	struct stat st;
	while (dir && (e = readdir(dir))) {
		snprintf(path, sizeof path, "%s/%s", env("MLAPI_CARD"), e->d_name);
		if (stat(path, &st) == 0 && S_ISREG(st.st_mode)) used += (st.st_size + 1023) / 1024;
	}
	if (dir) closedir(dir);
	long long available = atoll(env("MLAPI_CARD_KB")) - used;
	return available > 0 ? (int)available : 0;
}

/* Deletes the <id>.map files that transfers wrote. */
int mmc_clear_maps(void)
{
	DIR *dir = card_present() ? opendir(env("MLAPI_CARD")) : NULL;
	struct dirent *e;
	char path[4096];
	while (dir && (e = readdir(dir))) {
		size_t digits = strspn(e->d_name, "0123456789");
		if (digits > 0 && strcmp(e->d_name + digits, ".map") == 0) {
			snprintf(path, sizeof path, "%s/%s", env("MLAPI_CARD"), e->d_name);
			unlink(path);
		}
	}
	if (dir) closedir(dir);
	return EOK;
}

int reg_query_regions(uint32_t parent_id, const char *language_code)
{
	(void)language_code;
	RegionInfo *all;
	int count = read_catalogue(&all);
	if (count < 0) return EREGNOINTERNET;
	int kept = 0;
	for (int i = 0; i < count; i++)
		if (all[i].parentId == parent_id) all[kept++] = all[i];
	pthread_mutex_lock(&query_lock);
	free(query_result);
	query_result = all;
	query_count = kept;
	pthread_mutex_unlock(&query_lock);
	return EOK;
}

uint32_t reg_get_regions_num(void)
{
	pthread_mutex_lock(&query_lock);
	int count = query_count;
	pthread_mutex_unlock(&query_lock);
	return (uint32_t)count;
}

int reg_unmarshall_regions(RegionInfo *regions, int regions_size)
{
	int result = EOK;
	pthread_mutex_lock(&query_lock);
	if (regions_size != query_count) result = EREGARRAYMISMATCH;
	else if (query_count > 0) memcpy(regions, query_result, query_count * sizeof(RegionInfo));
	pthread_mutex_unlock(&query_lock);
	return result;
}

uint64_t reg_last_bytes_downloaded(void)
{
	return atomic_load(&last_bytes);
}

void reg_cancel_download(void)
{
	atomic_store(&cancel_flag, 1);
}

static double now_seconds(void)
{
	struct timespec ts;
	clock_gettime(CLOCK_MONOTONIC, &ts);
	return ts.tv_sec + ts.tv_nsec / 1e9;
}

/* Writes the region's bytes as <id>.map on the card, in chunks, paced by MLAPI_KBPS. */
int reg_do_mmc_transfer(uint32_t region_id)
{
	atomic_store(&cancel_flag, 0);
	atomic_store(&last_bytes, 0);
	RegionInfo *all;
	int count = read_catalogue(&all);
	if (count < 0) return EREGNOINTERNET;
	uint64_t size = 0;
	int found = 0;
	for (int i = 0; i < count; i++)
		if (all[i].id == region_id && all[i].canDownload) { size = all[i].byteSize; found = 1; }
	free(all);
	if (!found) return EREGINVALIDID;
	if (!card_present()) return EMMCNOTPRESENT;

	char path[4096];
	snprintf(path, sizeof path, "%s/%u.map", env("MLAPI_CARD"), region_id);
	FILE *f = fopen(path, "wb");
	if (!f) return EUNKNOWN;
	static const char chunk[65536];
	double kbps = atof(env("MLAPI_KBPS")), start = now_seconds();
	uint64_t written = 0;
	while (written < size) {
		if (atomic_load(&cancel_flag)) {
			fclose(f);
			unlink(path);
			return EDOWNLOADCANCELED;
		}
		size_t n = size - written < sizeof chunk ? (size_t)(size - written) : sizeof chunk;
		if (fwrite(chunk, 1, n, f) != n) { fclose(f); unlink(path); return EUNKNOWN; }
		written += n;
		atomic_store(&last_bytes, written);
		if (kbps > 0) {
			double due = start + written / (kbps * 1024.0) - now_seconds();
			if (due > 0) usleep((useconds_t)(due * 1e6));
		}
	}
	fclose(f);
	return EOK;
}
