#!/bin/sh
# Stands in for the web browser: prints the address it was asked to open and adds it to $BROWSER_LOG when set.
echo "BROWSER: $1"
if [ -n "$BROWSER_LOG" ]; then echo "$1" >> "$BROWSER_LOG"; fi
