# Builds the program into bin/ with Mono's xbuild, its user32 stand-in with gcc, and runs the tests
BIN = bin

build:
	xbuild /nologo /v:minimal src/MangaReaderAssistant.csproj
	gcc -shared -fPIC -o $(BIN)/libuser32.so stubs/user32.c -lX11 -lXtst

test: build
	xbuild /nologo /v:minimal tests/MangaReaderAssistant.Tests.csproj
	xvfb-run -a nunit-console -nologo -noshadow -noresult $(BIN)/MangaReaderAssistant.Tests.dll

run: build
	cd $(BIN) && MONO_IOMAP=all mono MangaReaderAssistant.exe

.PHONY: build test run
