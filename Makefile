# Builds the demo, runs its tests and starts it; see README.md.
export MONO_IOMAP := all
export FONTCONFIG_FILE := $(CURDIR)/fonts.conf
OUT := src/bin/Debug/net48
TESTS := tests/bin/Debug/net48

build:
	dotnet build src/grdDemo.csproj

test:
	dotnet build tests/grdDemo.Tests.csproj
	xvfb-run -a mono $(TESTS)/xunit.console.exe $(TESTS)/grdDemo.Tests.dll -parallel none -noshadow -appdomains denied

run: build
	cd $(OUT) && mono grdDemo.exe

.PHONY: build test run
