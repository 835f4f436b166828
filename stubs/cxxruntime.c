/* Stand-in for the MSVC C++ runtime that the mixed-mode build linked against: operator new/delete
 * and the std::string members that describing a chain and DumpNodes call, on MSVC's 32-bit
 * std::string layout. The library keeps native pointers in 32-bit ints, so every block comes
 * from an arena mapped below 2 GiB. */
#define _GNU_SOURCE
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/mman.h>

#define ARENA_BASE 0x10000000UL
#define ARENA_SIZE 0x40000000UL
#define SMALL_CLASSES 512

static pthread_mutex_t arena_lock = PTHREAD_MUTEX_INITIALIZER;
static char *arena_next, *arena_end;
static void *small_free[SMALL_CLASSES];
static void *large_free;

static void arena_fail(const char *why)
{
	fprintf(stderr, "cxxruntime: %s\n", why);
	abort();
}

void *new(uint32_t size)
{
	size_t rounded = (size + 7u) & ~(size_t)7u;
	void **slot, *block = NULL;
	if (rounded == 0)
		rounded = 8;
	pthread_mutex_lock(&arena_lock);
	if (!arena_next) {
		void *base = mmap((void *)ARENA_BASE, ARENA_SIZE, PROT_READ | PROT_WRITE,
				  MAP_PRIVATE | MAP_ANONYMOUS | MAP_NORESERVE | MAP_FIXED_NOREPLACE, -1, 0);
		if (base == MAP_FAILED)
			arena_fail("cannot map the arena below 2 GiB");
		if ((uintptr_t)base + ARENA_SIZE > 0x80000000UL)
			arena_fail("the kernel mapped the arena above 2 GiB");
		arena_next = base;
		arena_end = arena_next + ARENA_SIZE;
	}
	slot = rounded / 8 < SMALL_CLASSES ? &small_free[rounded / 8] : &large_free;
	while (*slot && *((size_t *)*slot - 1) < rounded)
		slot = (void **)*slot;
	if (*slot) {
		block = *slot;
		*slot = *(void **)block;
	} else if ((size_t)(arena_end - arena_next) >= rounded + 8) {
		*(size_t *)arena_next = rounded;
		block = arena_next + 8;
		arena_next += rounded + 8;
	}
	pthread_mutex_unlock(&arena_lock);
	if (!block)
		arena_fail("the arena below 2 GiB is exhausted");
	return block;
}

void delete(void *block)
{
	size_t size;
	void **slot;
	if (!block)
		return;
	size = *((size_t *)block - 1);
	slot = size / 8 < SMALL_CLASSES ? &small_free[size / 8] : &large_free;
	pthread_mutex_lock(&arena_lock);
	*(void **)block = *slot;
	*slot = block;
	pthread_mutex_unlock(&arena_lock);
}

struct msvc_string {
	uint32_t allocator;
	union {
		char buf[16];
		uint32_t ptr;
	} bx;
	uint32_t size;
	uint32_t res;
};

char *StringCStr(struct msvc_string *s)
{
	return s->res < 16 ? s->bx.buf : (char *)(uintptr_t)s->bx.ptr;
}

uint32_t StringSize(struct msvc_string *s)
{
	return s->size;
}

struct msvc_string *StringAppend(struct msvc_string *s, const char *text)
{
	uint32_t n = strlen(text);
	if (s->size + n > s->res) {
		uint32_t res = s->size + n > s->res * 2 ? s->size + n : s->res * 2;
		char *data = new(res + 1);
		memcpy(data, StringCStr(s), s->size + 1);
		if (s->res >= 16)
			delete((void *)(uintptr_t)s->bx.ptr);
		s->bx.ptr = (uint32_t)(uintptr_t)data;
		s->res = res;
	}
	memcpy(StringCStr(s) + s->size, text, n + 1);
	s->size += n;
	return s;
}

struct msvc_string *StringCtor(struct msvc_string *s, const char *text)
{
	s->size = 0;
	s->res = 15;
	s->bx.buf[0] = 0;
	return StringAppend(s, text);
}

void StringDtor(struct msvc_string *s)
{
	if (s->res >= 16)
		delete((void *)(uintptr_t)s->bx.ptr);
	s->size = 0;
	s->res = 15;
	s->bx.buf[0] = 0;
}
