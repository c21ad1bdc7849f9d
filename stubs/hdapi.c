/*
 * Stand-in for the native HD client libraries hdDataAPI.dll and hdResMgrAPI.dll, which cannot
 * be had here. Built by gcc into hdDataAPI.dll.so and hdResMgrAPI.dll.so (see hdapi.targets).
 * It talks to the stand-in server (HDServerStandIn) over TCP: one line out, one line in.
 */
#include <arpa/inet.h>
#include <errno.h>
#include <fcntl.h>
#include <poll.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <unistd.h>

#define HD_OK 0
#define HD_E_CONNECT 10001       /* no server answered the connect in time */
#define HD_E_NOT_CONNECTED 10002 /* unknown handle, or no resource manager connection */
#define HD_E_NO_REPLY 10003      /* the server gave no reply in time */

#define MAX_HANDLES 256
#define LOGIN_TIMEOUT_MS 3000 /* sc_login takes no timeout of its own */

static int data_fds[MAX_HANDLES]; /* socket + 1 per handle; 0 is a free slot */
static int resmgr_fd = -1;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static int tcp_connect(const char *ip, unsigned port, int timeout_ms)
{
	struct sockaddr_in addr = {0};
	addr.sin_family = AF_INET;
	addr.sin_port = htons((unsigned short)port);
	if (ip == NULL || inet_pton(AF_INET, ip, &addr.sin_addr) != 1)
		return -1;
	int fd = socket(AF_INET, SOCK_STREAM, 0);
	if (fd < 0)
		return -1;
	fcntl(fd, F_SETFL, O_NONBLOCK);
	if (connect(fd, (struct sockaddr *)&addr, sizeof addr) != 0) {
		struct pollfd p = {fd, POLLOUT, 0};
		int err = errno;
		socklen_t len = sizeof err;
		if (err != EINPROGRESS || poll(&p, 1, timeout_ms) != 1
		    || getsockopt(fd, SOL_SOCKET, SO_ERROR, &err, &len) != 0 || err != 0) {
			close(fd);
			return -1;
		}
	}
	fcntl(fd, F_SETFL, 0);
	return fd;
}

/* Sends one line and reads one line back; returns 0 with the reply, -1 on EOF, error or timeout. */
static int round_trip(int fd, const char *line, int timeout_ms, char *reply, size_t cap)
{
	size_t n = 0;
	if (send(fd, line, strlen(line), MSG_NOSIGNAL) < 0)
		return -1;
	while (n + 1 < cap) {
		struct pollfd p = {fd, POLLIN, 0};
		if (poll(&p, 1, timeout_ms) != 1 || recv(fd, reply + n, 1, 0) != 1)
			return -1;
		if (reply[n] == '\n')
			break;
		n++;
	}
	reply[n] = '\0';
	return 0;
}

static int test_fd(int fd, int *status, int timeout_ms)
{
	char reply[32];
	*status = round_trip(fd, "TEST\n", timeout_ms, reply, sizeof reply) == 0 ? 0 : 1;
	return HD_OK;
}

static int data_fd(intptr_t handle)
{
	return handle > 0 && handle < MAX_HANDLES ? data_fds[handle] - 1 : -1;
}

int nt_connect(const char *ip, unsigned short port, long long *handle, int timeout_ms)
{
	int fd = tcp_connect(ip, port, timeout_ms);
	if (fd < 0)
		return HD_E_CONNECT;
	pthread_mutex_lock(&lock);
	for (int h = 1; h < MAX_HANDLES; h++) {
		if (data_fds[h] == 0) {
			data_fds[h] = fd + 1;
			*handle = h;
			pthread_mutex_unlock(&lock);
			return HD_OK;
		}
	}
	pthread_mutex_unlock(&lock);
	close(fd);
	return HD_E_CONNECT;
}

int nt_disconnect(intptr_t handle)
{
	pthread_mutex_lock(&lock);
	int fd = data_fd(handle);
	if (fd >= 0) {
		close(fd);
		data_fds[handle] = 0;
	}
	pthread_mutex_unlock(&lock);
	return fd >= 0 ? HD_OK : HD_E_NOT_CONNECTED;
}

int nt_test_connection(intptr_t handle, int *status, int timeout_ms)
{
	pthread_mutex_lock(&lock);
	int fd = data_fd(handle);
	pthread_mutex_unlock(&lock);
	return fd >= 0 ? test_fd(fd, status, timeout_ms) : HD_E_NOT_CONNECTED;
}

int sc_login(intptr_t handle, const char *user, const char *pwd)
{
	char line[512], reply[32];
	pthread_mutex_lock(&lock);
	int fd = data_fd(handle);
	pthread_mutex_unlock(&lock);
	if (fd < 0)
		return HD_E_NOT_CONNECTED;
	snprintf(line, sizeof line, "LOGIN %s %s\n", user, pwd);
	if (round_trip(fd, line, LOGIN_TIMEOUT_MS, reply, sizeof reply) != 0)
		return HD_E_NO_REPLY;
	return atoi(reply);
}

int resmgr_connect(const char *ip, unsigned int port, int timeout_ms)
{
	int fd = tcp_connect(ip, port, timeout_ms);
	if (fd < 0)
		return HD_E_CONNECT;
	pthread_mutex_lock(&lock);
	if (resmgr_fd >= 0)
		close(resmgr_fd);
	resmgr_fd = fd;
	pthread_mutex_unlock(&lock);
	return HD_OK;
}

int resmgr_disconnect(void)
{
	pthread_mutex_lock(&lock);
	int fd = resmgr_fd;
	resmgr_fd = -1;
	pthread_mutex_unlock(&lock);
	if (fd < 0)
		return HD_E_NOT_CONNECTED;
	close(fd);
	return HD_OK;
}

int resmgr_test_connection(int *status, int timeout_ms)
{
	pthread_mutex_lock(&lock);
	int fd = resmgr_fd;
	pthread_mutex_unlock(&lock);
	return fd >= 0 ? test_fd(fd, status, timeout_ms) : HD_E_NOT_CONNECTED;
}
